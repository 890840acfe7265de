/*
 * Splits a fixed-width card number string into its parts and rebuilds it from them. The string
 * constructor runs the private CEPAN setter, which reads SiteID, InvoiceNumber and CardType from
 * fixed positions and then, depending on the card type, reads CompanyID, ParticipantID and
 * CardProduction. The getter rebuilds the string from these same properties each time it is read.
 * Changing any property therefore changes what CEPAN returns.
 */
using DorriBex.Device.EntervoLib.Enums;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    public class EPANDo
    {
        public int SiteID { get; set; }
        public int InvoiceNumber { get; set; }
        public CardTypeEnum CardType { get; set; }
        public int ParticipantID { get; set; }
        public int CompanyID { get; set; }
        /// <summary>
        /// CardProduction is written only for season and operator cards, as one digit. A value of
        /// 10 or more widens the string and shifts the trailing fill.
        /// </summary>
        public int CardProduction { get; set; }

        public EPANDo()
        {
        }

        public EPANDo(string cEPAN)
        {
            CEPAN = cEPAN;
        }

        public string CEPAN
        {
            get
            {
                // The layout is "02", then SiteID in 5 digits, InvoiceNumber in 4, the card type
                // number in 2, CompanyID in 5 and ParticipantID in 5. For example, SiteID 123 and
                // InvoiceNumber 45 come out as 00123 and 0045. Larger values widen their field and
                // move everything after it. Unlisted card types give only zeros.
                return CardType switch
                {
                    CardTypeEnum.Ticket or
                    CardTypeEnum.Congress_Card or
                    CardTypeEnum.Parking_Cheque or
                    CardTypeEnum.Congress_Cheque        => $"02{SiteID:00000}{InvoiceNumber:0000}{(int)CardType:00}{CompanyID:00000}{ParticipantID:00000}?????",
                    CardTypeEnum.SeasonCard or
                    CardTypeEnum.Operator_Card          => $"02{SiteID:00000}{InvoiceNumber:0000}{(int)CardType:00}{CompanyID:00000}{ParticipantID:00000}{CardProduction:0}????",
                    CardTypeEnum.Value_Card or
                    CardTypeEnum.Meeting_Card or
                    CardTypeEnum.Staff_10 or
                    CardTypeEnum.Service_Card           => $"02{SiteID:00000}{InvoiceNumber:0000}{(int)CardType:00}{CompanyID:00000}{ParticipantID:00000}?????",
                    _                                   => "0000000000000000000000000000",
                };
            }
            // Needs at least 13 characters, 23 for the known card types and 24 for season and
            // operator cards, or Substring throws; non-numeric fields make int.Parse throw.
            private set
            {
                // The first two characters are skipped and are not checked.
                SiteID = int.Parse(value.Substring(2, 5));
                InvoiceNumber = int.Parse(value.Substring(7, 4));
                CardType = (CardTypeEnum)int.Parse(value.Substring(11, 2));
                // A card type outside the listed cases sets only the first three fields, so
                // CompanyID, ParticipantID and CardProduction keep their earlier values.
                switch (CardType)
                {
                    case CardTypeEnum.Ticket:
                    case CardTypeEnum.Congress_Card:
                    case CardTypeEnum.Parking_Cheque:
                    case CardTypeEnum.Congress_Cheque:

                        // These types carry CompanyID and ParticipantID, as the getter writes them out.
                        CompanyID = int.Parse(value.Substring(13, 5));
                        ParticipantID = int.Parse(value.Substring(18, 5));
                        break;
                    case CardTypeEnum.SeasonCard:
                    case CardTypeEnum.Operator_Card:
                        CompanyID = int.Parse(value.Substring(13, 5));
                        ParticipantID = int.Parse(value.Substring(18, 5));
                        CardProduction = int.Parse(value.Substring(23, 1));
                        break;
                    case CardTypeEnum.Value_Card:
                    case CardTypeEnum.Meeting_Card:
                    case CardTypeEnum.Staff_10:
                    case CardTypeEnum.Service_Card:
                        CompanyID = int.Parse(value.Substring(13, 5));
                        ParticipantID = int.Parse(value.Substring(18, 5));
                        break;
                }
            }
        }
    }
}
