/*
 * Maps one row of the UserConfig table, holding tuning values in two groups, Zone_ and Proximity_,
 * each in its own UC_ column. Every value is nullable, so a setting that was never stored reads as
 * null rather than zero, and callers choose their own defaults. Zone_Duration, Proximity_Duration
 * and Proximity_DurationUnder are longs. All the others, including both ActiveDuration values, are
 * doubles.
 */
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class UserConfigDO : SQLiteDOBase, ISoftDelete
    {
        public const string TableName = "UserConfig";

        /// <summary>
        /// As in the other row classes, this call has effect only when the instance implements
        /// IHasExData. This class has no serialized lists to rebuild.
        /// </summary>
        public UserConfigDO()
        {
            (this as IHasExData)?.AfterLoad();
        }

        [Ignore]
        public override long Identity
        {
            get
            {
                return this.Id;
            }
            set
            {
                this.Id = value;
            }
        }

        /// <summary>
        /// Identity above reads and writes this same key value.
        /// </summary>
        [PrimaryKey, AutoIncrement, ColumnName("Id")]
        public long Id { get; set; }

        /// <summary>
        /// The Zone_ group runs from Duration to Exit, fifteen values in all, and only
        /// Zone_Duration is a long.
        /// </summary>
        [ColumnName("UC_Zone_Duration")]
        public long? Zone_Duration { get; set; }

        [ColumnName("UC_Zone_Init")]
        public double? Zone_Init { get; set; }

        [ColumnName("UC_Zone_Alpha")]
        public double? Zone_Alpha { get; set; }

        [ColumnName("UC_Zone_Beta")]
        public double? Zone_Beta { get; set; }

        [ColumnName("UC_Zone_Entry")]
        public double? Zone_Entry { get; set; }

        [ColumnName("UC_Zone_Sustain")]
        public double? Zone_Sustain { get; set; }

        [ColumnName("UC_Zone_Adjustment")]
        public double? Zone_Adjustment { get; set; }

        /// <summary>
        /// The four Zone_Factor values are separate columns, not a list, so one more factor needs a
        /// new property and column.
        /// </summary>
        [ColumnName("UC_Zone_Factor_A")]
        public double? Zone_Factor_A { get; set; }

        [ColumnName("UC_Zone_Factor_B")]
        public double? Zone_Factor_B { get; set; }

        [ColumnName("UC_Zone_Factor_C")]
        public double? Zone_Factor_C { get; set; }

        [ColumnName("UC_Zone_Factor_D")]
        public double? Zone_Factor_D { get; set; }

        [ColumnName("UC_Zone_ActiveDuration")]
        public double? Zone_ActiveDuration { get; set; }

        [ColumnName("UC_Zone_ActiveLimit")]
        public double? Zone_ActiveLimit { get; set; }

        [ColumnName("UC_Zone_Separation")]
        public double? Zone_Separation { get; set; }

        [ColumnName("UC_Zone_Exit")]
        public double? Zone_Exit { get; set; }

        /// <summary>
        /// The Proximity_ group has ten values, with a single Factor instead of the four lettered
        /// factors of the Zone_ group.
        /// </summary>
        [ColumnName("UC_Proximity_Alpha")]
        public double? Proximity_Alpha { get; set; }

        [ColumnName("UC_Proximity_Beta")]
        public double? Proximity_Beta { get; set; }

        [ColumnName("UC_Proximity_Entry")]
        public double? Proximity_Entry { get; set; }

        [ColumnName("UC_Proximity_Duration")]
        public long? Proximity_Duration { get; set; }

        [ColumnName("UC_Proximity_DurationUnder")]
        public long? Proximity_DurationUnder { get; set; }

        [ColumnName("UC_Proximity_Sustain")]
        public double? Proximity_Sustain { get; set; }

        [ColumnName("UC_Proximity_Exit")]
        public double? Proximity_Exit { get; set; }

        [ColumnName("UC_Proximity_Factor")]
        public double? Proximity_Factor { get; set; }

        [ColumnName("UC_Proximity_ActiveDuration")]
        public double? Proximity_ActiveDuration { get; set; }

        [ColumnName("UC_Proximity_ActiveLimit")]
        public double? Proximity_ActiveLimit { get; set; }

        /// <summary>
        /// Deleted is the only non-nullable column here apart from the key.
        /// </summary>
        [ColumnName("Deleted")]
        public bool Deleted { get; set; }
    }
}
