/*
 * Maps one row of the Session table to an object, holding start and end times, payment and
 * discount amounts, and site, zone, vehicle and group references. Three lists, Events, AddOns and
 * Panels, have no columns of their own. BeforeSave serializes them into the string columns
 * Ses_EventDataEx, Ses_AddOnDataEx and Ses_PanelDataEx, and AfterLoad rebuilds them from those
 * strings. Both methods get the serializer from the shared service locator.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using NodaTime;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
{
    [TableName(TableName)]
    public class SessionDO : SQLiteDOBase, ISoftDelete, IHasExData
    {
        public const string TableName = "Session";

        /// <summary>
        /// Runs AfterLoad at construction. The three data strings are still null here, so each list
        /// becomes a new empty list. The serializer must already be resolvable, because AfterLoad
        /// asks GetRequiredService for it before checking the strings, and that call throws when
        /// the service is not registered.
        /// </summary>
        public SessionDO()
        {
            (this as IHasExData)?.AfterLoad();
        }

        /// <summary>
        /// Identity reads and writes SessionId itself, and Ignore keeps it from becoming a second
        /// column.
        /// </summary>
        [Ignore]
        public override long Identity
        {
            get
            {
                return this.SessionId;
            }
            set
            {
                this.SessionId = value;
            }
        }

        [PrimaryKey, AutoIncrement, ColumnName("SessionId")]
        public long SessionId { get; set; }

        [ColumnName("Ses_Location")]
        public string Location { get; set; }

        /// <summary>
        /// The start time is kept twice: as a wall-clock LocalDateTime with no zone, and as an
        /// Instant on the global timeline. Nothing here keeps the two in step.
        /// </summary>
        [ColumnName("Ses_StartTimeLocal")]
        public LocalDateTime StartTimeLocal { get; set; }

        [ColumnName("Ses_StartTimeUTC")]
        public Instant StartTimeUTC { get; set; }

        [ColumnName("Ses_EndTimeLocal")]
        public LocalDateTime? EndTimeLocal { get; set; }

        [ColumnName("Ses_EndTimeUTC")]
        public Instant? EndTimeUTC { get; set; }

        [ColumnName("Ses_Guid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.SessionGuid Guid { get; set; }

        /// <summary>
        /// Amount has no currency of its own and is read together with Currency.
        /// </summary>
        [ColumnName("Ses_Amount")]
        public double Amount { get; set; }

        [ColumnName("Ses_Currency")]
        public string Currency { get; set; }

        [ColumnName("Ses_SiteGuid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid SiteGuid { get; set; }

        [ColumnName("Deleted")]
        public bool Deleted { get; set; }

        [ColumnName("Ses_IsOnStreet")]
        public bool IsOnStreet { get; set; }

        [ColumnName("Ses_IsOffStreet")]
        public bool IsOffStreet { get; set; }

        [ColumnName("Ses_Address")]
        public string  Address { get; set; }

        [ColumnName("Ses_Vehicle")]
        public string  Vehicle { get; set; }

        [ColumnName("Ses_VehicleRequired")]
        public bool VehicleRequired { get; set; }

        /// <summary>
        /// This is a three-state flag where null means no value was stored, which differs from
        /// false; CanExtend and CanParkAgain work the same way.
        /// </summary>
        [ColumnName("Ses_PaymentInvalid")]
        public bool? PaymentInvalid { get; set; }

        [ColumnName("Ses_GroupGuid")]
        public Mobile.Application.User.BusinessLib.Guids.SessionGroupGuid? GroupGuid { get; set; }

        /// <summary>
        /// This is the private serialized form of Events. Inside this class it is written only by
        /// BeforeSave and read only by AfterLoad, so edits belong in Events, not here.
        /// </summary>
        [ColumnName("Ses_EventDataEx")]
        private string EventDataEx { get; set; }

        [ColumnName("Ses_PayerAmountGross")]
        public double? PayerAmountGross { get; set; }

        [ColumnName("Ses_PayerRefundGross")]
        public double? PayerRefundGross { get; set; }

        [ColumnName("Ses_SyncLevel")]
        public ulong? SyncLevel { get; set; }

        /// <summary>
        /// Setting this string changes AddOns only once AfterLoad runs again, and BeforeSave
        /// overwrites it from AddOns.
        /// </summary>
        [ColumnName("Ses_AddOnDataEx")]
        public string AddOnDataEx { get; set; }

        [ColumnName("Ses_PanelDataEx")]
        public string PanelDataEx { get; set; }

        [ColumnName("Ses_CanExtend")]
        public bool? CanExtend { get; set; }

        [ColumnName("Ses_ZoneGuid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.ZoneGuid? ZoneGuid { get; set; }

        [ColumnName("Ses_VehicleGuid")]
        public DorriBex.Common.Mobile.Application.UserLib.Guids.VehicleGuid? VehicleGuid { get; set; }

        [ColumnName("Ses_CanParkAgain")]
        public bool? CanParkAgain { get; set; }

        [ColumnName("Ses_DiscountName")]
        public string DiscountName { get; set; }

        [ColumnName("Ses_DiscountAmount")]
        public double? DiscountAmount { get; set; }

        [ColumnName("Ses_DiscountCalcText")]
        public string DiscountCalcText { get; set; }

        /// <summary>
        /// Ignore keeps these lists out of the table, so edits reach storage only through the
        /// string columns that BeforeSave fills.
        /// </summary>
        [Ignore]
        public List<SessionEventExData> Events { get; private set; }

        [Ignore]
        public List<SessionAddOnExData> AddOns { get; private set; }

        [Ignore]
        public List<SessionPanelExData> Panels { get; private set; }

        #region IHasExData Members

        /// <summary>
        /// Copies the three lists into their string columns. Any change to the lists made after
        /// this call does not show in the columns until it runs again.
        /// </summary>
        public void BeforeSave()
        {
            var serialization = DorriBex.Mobile.CommonLib.Locator.ServiceProvider.GetRequiredService<DorriBex.Common.TransportLib.Interfaces.ICustomAnonymousSerialization>();

            this.EventDataEx = serialization.SerializeObject(this.Events);
            this.AddOnDataEx = serialization.SerializeObject(this.AddOns);
            this.PanelDataEx = serialization.SerializeObject(this.Panels);
        }

        /// <summary>
        /// Replaces all three list objects, so references taken earlier no longer point at this
        /// session's lists. A null or empty string gives a new empty list. Any other string yields
        /// whatever DeserializeObject returns for it.
        /// </summary>
        public void AfterLoad()
        {
            var serialization = DorriBex.Mobile.CommonLib.Locator.ServiceProvider.GetRequiredService<DorriBex.Common.TransportLib.Interfaces.ICustomAnonymousSerialization>();

            if (string.IsNullOrEmpty(this.EventDataEx) == true)
            {
                this.Events = new List<SessionEventExData>();
            }
            else
            {
                this.Events = serialization.DeserializeObject<List<SessionEventExData>>(this.EventDataEx);
            }
            
            if (string.IsNullOrEmpty(this.AddOnDataEx) == true)
            {
                this.AddOns = new List<SessionAddOnExData>();
            }
            else
            {
                this.AddOns = serialization.DeserializeObject<List<SessionAddOnExData>>(this.AddOnDataEx);
            }

            if (string.IsNullOrEmpty(this.PanelDataEx) == true)
            {
                this.Panels = new List<SessionPanelExData>();
            }
            else
            {
                this.Panels = serialization.DeserializeObject<List<SessionPanelExData>>(this.PanelDataEx);
            }
        }

        #endregion
    }
}
