/*
 * Declares default display text in eight locales for fourteen string properties of the partial
 * LocalisationRepositoryBase class, numbered 54 through 67 and covering exits, staff entries and
 * exits, and booth and express points. Each property is an auto-implemented settable string with
 * no initializer, so its value is null until something assigns it. The LocalisableDefault
 * attributes only attach the text as metadata, to be looked up by locale. Every property lists the
 * same locales in the same order: English, Spanish, French, Vietnamese, German, then the three
 * Chinese variants. The alias on this line fixes which LocaleEnum type all of those attributes
 * take.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Exit pair 54 and 55 opens the run. In 54 all three Chinese locales share one string, so
        /// a change to that text has to be repeated in three attributes to stay consistent.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Front Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida frontal")]
        [LocalisableDefault(LocaleEnum.French, "Sortie avant")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Lối ra phía trước")]
        [LocalisableDefault(LocaleEnum.German, "Vorderer Ausgang")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "前出口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "前出口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "前出口")]
        public string Device_A_54_Name { get; set; }

        /// <summary>
        /// Here the Traditional Chinese text differs from the Simplified and Pinyin text in its
        /// first character, so the three Chinese entries cannot be assumed to match and each must
        /// be edited on its own.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Back Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida trasera")]
        [LocalisableDefault(LocaleEnum.French, "Sortie arrière")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Lối ra trở lại")]
        [LocalisableDefault(LocaleEnum.German, "Hinterer Ausgang")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "后出口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "后出口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "後出口")]
        public string Device_A_55_Name { get; set; }

        /// <summary>
        /// Entries 56 and 57 are the plain staff entry and exit. Entries 58 to 60 and 61 to 63 then
        /// split these into left, middle and right variants, in that order.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Entry")]
        [LocalisableDefault(LocaleEnum.Spanish, "Entrada de personal")]
        [LocalisableDefault(LocaleEnum.French, "Entrée du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Nhập cảnh nhân viên")]
        [LocalisableDefault(LocaleEnum.German, "Mitarbeiter-Eintrag")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "员工入口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "员工入口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "員工入口")]
        public string Device_A_56_Name { get; set; }

        /// <summary>
        /// As in every property here, the ChinesePinyin attribute carries the same characters as
        /// ChineseSimplified, so both need the same edit whenever one changes.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida del personal")]
        [LocalisableDefault(LocaleEnum.French, "Sortie du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Nhân viên thoát hiểm")]
        [LocalisableDefault(LocaleEnum.German, "Ausscheiden von Mitarbeitern")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "员工离职")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "员工离职")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "員工離職")]
        public string Device_A_57_Name { get; set; }

        /// <summary>
        /// Left, middle and right staff entries run 58, 59, 60, and the matching exits run 61, 62,
        /// 63, so an entry and its exit differ by three: 58 pairs with 61.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Left Entry")]
        [LocalisableDefault(LocaleEnum.Spanish, "Entrada izquierda del personal")]
        [LocalisableDefault(LocaleEnum.French, "Entrée de gauche du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Nhân viên rời khỏi lối vào")]
        [LocalisableDefault(LocaleEnum.German, "Stab Verlassener Eintrag")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "工作人员左入口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "工作人员左入口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "工作人員左入口")]
        public string Device_A_58_Name { get; set; }

        /// <summary>
        /// For 59 the Traditional text changes two characters against the Simplified text, while
        /// Pinyin still copies Simplified exactly.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Middle Entry")]
        [LocalisableDefault(LocaleEnum.Spanish, "Entrada intermedia del personal")]
        [LocalisableDefault(LocaleEnum.French, "Entrée du milieu du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Nhân viên trung gian")]
        [LocalisableDefault(LocaleEnum.German, "Mittlerer Eingang des Personals")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "员工中层入口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "员工中层入口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "員工中層入口")]
        public string Device_A_59_Name { get; set; }

        /// <summary>
        /// Right staff entry is 60, and its matching right exit is 63. Renumbering one without the
        /// other would break the offset of three that the left and middle pairs keep.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Right Entry")]
        [LocalisableDefault(LocaleEnum.Spanish, "Entrada del personal")]
        [LocalisableDefault(LocaleEnum.French, "Entrée du droit du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Nhân viên nhập cảnh bên phải")]
        [LocalisableDefault(LocaleEnum.German, "Eintragung von Mitarbeiterrechten")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "员工权利进入")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "员工权利进入")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "員工權利進入")]
        public string Device_A_60_Name { get; set; }

        /// <summary>
        /// Left staff exit, 61, pairs with left entry 58.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Left Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida izquierda del personal")]
        [LocalisableDefault(LocaleEnum.French, "Sortie gauche du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Nhân viên rời lối ra")]
        [LocalisableDefault(LocaleEnum.German, "Stab linker Ausgang")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "员工左出口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "员工左出口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "員工左出口")]
        public string Device_A_61_Name { get; set; }

        /// <summary>
        /// Middle staff exit, 62, pairs with middle entry 59. Its Traditional text differs from the
        /// Simplified text only in its first character.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Middle Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida intermedia del personal")]
        [LocalisableDefault(LocaleEnum.French, "Sortie du milieu du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Lối ra giữa của nhân viên")]
        [LocalisableDefault(LocaleEnum.German, "Mittlerer Ausgang des Personals")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "员工中出口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "员工中出口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "員工中出口")]
        public string Device_A_62_Name { get; set; }

        /// <summary>
        /// Right staff exit, 63, closes the staff block and pairs with 60. Numbering continues at
        /// 64 with the booth and express pairs.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Staff Right Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida derecha del personal")]
        [LocalisableDefault(LocaleEnum.French, "Sortie droite du personnel")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Nhân viên Lối ra bên phải")]
        [LocalisableDefault(LocaleEnum.German, "Rechter Ausgang des Personals")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "员工右出口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "员工右出口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "員工右出口")]
        public string Device_A_63_Name { get; set; }

        /// <summary>
        /// Entries 64 to 67 come in entry and exit pairs for booth and express points. Each of
        /// these four has its own text in every locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Booth Entry")]
        [LocalisableDefault(LocaleEnum.Spanish, "Entrada de cabina")]
        [LocalisableDefault(LocaleEnum.French, "Entrée de la cabine")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Lối vào quầy")]
        [LocalisableDefault(LocaleEnum.German, "Kabineneingang")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "岗亭入口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "岗亭入口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "崗亭入口")]
        public string Device_A_64_Name { get; set; }

        /// <summary>
        /// Booth exit, 65, follows booth entry 64. In both pairs here the entry takes the even
        /// number and the exit the next odd one: 64 then 65, and 66 then 67.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Booth Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida de cabina")]
        [LocalisableDefault(LocaleEnum.French, "Sortie de la cabine")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Lối ra quầy")]
        [LocalisableDefault(LocaleEnum.German, "Kabinenausgang")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "岗亭出口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "岗亭出口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "崗亭出口")]
        public string Device_A_65_Name { get; set; }

        /// <summary>
        /// Express entry, 66, is one of three properties in this run whose text is identical in all
        /// three Chinese locales, the others being 54 and 67.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Express Entry")]
        [LocalisableDefault(LocaleEnum.Spanish, "Entrada exprés")]
        [LocalisableDefault(LocaleEnum.French, "Entrée express")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Lối vào nhanh")]
        [LocalisableDefault(LocaleEnum.German, "Express-Eingang")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "快速入口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "快速入口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "快速入口")]
        public string Device_A_66_Name { get; set; }

        /// <summary>
        /// Express exit, 67, is the highest number in the run from 54 to 67. Like every other
        /// property here, it carries one LocalisableDefault per locale, eight in all.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Express Exit")]
        [LocalisableDefault(LocaleEnum.Spanish, "Salida exprés")]
        [LocalisableDefault(LocaleEnum.French, "Sortie express")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Lối ra nhanh")]
        [LocalisableDefault(LocaleEnum.German, "Express-Ausgang")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "快速出口")]
        [LocalisableDefault(LocaleEnum.ChinesePinyin, "快速出口")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "快速出口")]
        public string Device_A_67_Name { get; set; }
    }
}
