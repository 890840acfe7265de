/*
 * Maps one CreditCardSite row, which stores its list of site guids in a single text column. The
 * private SiteGuidsString property is the column-facing side: its getter joins SiteGuids with
 * commas, and its setter rebuilds SiteGuids from such a string. Code works with the list while the
 * column holds the joined text. SiteNames is kept only in memory.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class CreditCardSiteDO : SQLiteDOBase
                                     , ISoftDelete
    {
        public const string TableName = "CreditCardSite";
        #region Persisted Properties
        [PrimaryKey, AutoIncrement]
        [ColumnName("Id")]
        public long Id { get; set; }
        [ColumnName("CCS_Guid")]
        public CardGuid Guid { get; set; }

        [ColumnName("CCS_DisplayName")]
        public string DisplayName { get; set; }
        [ColumnName("CCS_MaskedCC")]
        public string MaskedCC { get; set; }
        [ColumnName("CCS_Expiry")]
        public NodaTime.LocalDateTime Expiry { get; set; }
        [ColumnName("CCS_State")]
        public CreditCardStateEnum State { get; set; }
        /// <summary>
        /// Getter example: a list holding guids A and B yields "A,B", and an empty list yields an
        /// empty string.
        /// </summary>
        [ColumnName("CCS_SiteGuids")]
        private string SiteGuidsString
        {
            get
            {
                System.Text.StringBuilder buildersSitesList = new System.Text.StringBuilder();
                foreach (DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid Site in SiteGuids)
                {
                    // A comma is written before every item except the first, so the text has no
                    // leading or trailing separator.
                    if (buildersSitesList.Length > 0)
                    {
                        buildersSitesList.Append(",");
                    }
                    buildersSitesList.Append(Site.ToString());
                }
                return buildersSitesList.ToString();
            }
            set
            {

                // Clearing first makes the setter replace the list rather than append to it when
                // it is called more than once.
                SiteGuids.Clear();
                // A null or empty value leaves the list empty instead of being split into one
                // empty segment.
                if (!string.IsNullOrEmpty(value))
                {
                    // StringSplitOptions.None keeps empty segments, so "A,,B" passes an empty
                    // string to the SiteGuid constructor for the middle item.
                    foreach (string SiteGuidString in value.Split(",", StringSplitOptions.None))
                    {
                        SiteGuids.Add(new DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid(SiteGuidString));
                    }
                }
            }
        }
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
        #endregion
        #region UnPersisted Properties
        [Ignore]
        public override long Identity { get { return Id; } set { Id = value; } }
        /// <summary>
        /// SiteNames is ignored by the mapper, so it is never read from or written to the table.
        /// </summary>
        [Ignore]
        public string SiteNames { get; set; }
        /// <summary>
        /// The initializer runs before any constructor body, so the list already exists when the
        /// SiteGuidsString setter calls Clear on it.
        /// </summary>
        [Ignore]
        public List<DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid> SiteGuids { get; set; } = new List<DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid>();
        #endregion
        public CreditCardSiteDO() : base()
        {
            if (this is IHasExData hasExData)
                hasExData.AfterLoad();
        }

    }
}
