/*
 * Maps rows of the UDBIDENTDATA table, with each column going to the property of the same name. It
 * carries per-card values: a card number and a second one, type, subtype and class codes, money,
 * point and time values, tariff start and end, expiry and a licence plate.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using NodaTime;
using NodaTime.Extensions;
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    [Table("UDBIDENTDATA")]
    public class UDBIdentityDO : DOBase
    {
        /// <summary>
        /// LGLOBALREF and SCOMPUTER are non-nullable. Most other integer columns are nullable and
        /// may come back empty.
        /// </summary>
        [Column("LGLOBALREF")]
        public long LGLOBALREF { get; set; }
        [Column("SCOMPUTER")]
        public int SCOMPUTER { get; set; }
        [Column("LBLOCK")]
        public long? LBLOCK { get; set; }
        [Column("SDEVICE")]
        public int? SDEVICE { get; set; }
        [Column("SFACILITY")]
        public int? SFACILITY { get; set; }
        /// <summary>
        /// The card number is stored as text, and nothing here checks its layout.
        /// </summary>
        [Column("CEPAN")]
        public string? CEPAN { get; set; }
        [Column("SCARDTYPE")]
        public int? SCARDTYPE { get; set; }
        [Column("SCARDSUBTYPE")]
        public int? SCARDSUBTYPE { get; set; }
        [Column("SCARDCLASS")]
        public int? SCARDCLASS { get; set; }
        /// <summary>
        /// The four time columns from here on and TEXPIREDATE are plain DateTime, so each row needs
        /// a value in them. EF Core cannot read a database null into a non-nullable property.
        /// </summary>
        [Column("TACTIONTIME")]
        public DateTime TACTIONTIME { get; set; }
        [Column("TPRODTIME")]
        public DateTime TPRODTIME { get; set; }
        [Column("TTARIFTIMESTART")]
        public DateTime TTARIFTIMESTART { get; set; }
        [Column("TTARIFTIMEEND")]
        public DateTime TTARIFTIMEEND { get; set; }
        [Column("LMONEYVALUE")]
        public long? LMONEYVALUE { get; set; }
        [Column("LPOINTVALUE")]
        public long? LPOINTVALUE { get; set; }
        [Column("LTIMEVALUE")]
        public long? LTIMEVALUE { get; set; }
        [Column("TEXPIREDATE")]
        public DateTime TEXPIREDATE { get; set; }
        [Column("SPAYMENTCOUNTER")]
        public int? SPAYMENTCOUNTER { get; set; }
        [Column("SWKDAYPROGREF")]
        public int? SWKDAYPROGREF { get; set; }
        [Column("SMEETINGNUMBER")]
        public int? SMEETINGNUMBER { get; set; }
        [Column("CLICENSEPLATE")]
        public string? CLICENSEPLATE { get; set; }
        [Column("CEPANRPL")]
        public string? CEPANRPL { get; set; }
        [Column("LLOOPS")]
        public long? LLOOPS { get; set; }
        [Column("SDSINSTANCEREF")]
        public int? SDSINSTANCEREF { get; set; }
    }
}
