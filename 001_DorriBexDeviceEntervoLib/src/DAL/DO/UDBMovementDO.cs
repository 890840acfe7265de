/*
 * Row shape for the UDBMOVEMENT table, one property per column, read and written by Entity
 * Framework Core through the data-annotation attributes. It inherits the ORA_ROWSCN and ROWID
 * pseudocolumns from DOBase, so each loaded row also carries its change number and physical
 * address. For most columns the C# type follows the first letter of the column name: L and Z are
 * long, S and W are int, C is string, T is DateTime, and the SAC and MAC columns are short.
 * Nullable value types and string? mark columns that may hold NULL, and the four non-nullable
 * members need a value in every row.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    /// <summary>
    /// The table name is fixed here, so renaming the class does not change which table queries hit;
    /// each Column attribute likewise pins its column whatever the property is called.
    /// </summary>
    [Table("UDBMOVEMENT")]
    public class UDBMovementDO : DOBase
    {
        /// <summary>
        /// LGLOBALID and SCOMPUTER are non-nullable, so EF Core treats these columns as required on
        /// insert and cannot load a row where either is NULL.
        /// </summary>
        [Column("LGLOBALID")]
        public long LGLOBALID { get; set; }
        [Column("SCOMPUTER")]
        public int SCOMPUTER { get; set; }
        [Column("SDEVICE")]
        public int? SDEVICE { get; set; }
        /// <summary>
        /// TACTIONTIME is a plain DateTime with no offset, so the time zone of the stored value is
        /// not recorded on the object.
        /// </summary>
        [Column("TACTIONTIME")]
        public DateTime TACTIONTIME { get; set; }
        [Column("LBLOCK")]
        public long? LBLOCK { get; set; }
        [Column("LSEQUENZ")]
        public long? LSEQUENZ { get; set; }
        [Column("SARTCLASSREF")]
        public int? SARTCLASSREF { get; set; }
        [Column("LARTREF")]
        public long? LARTREF { get; set; }
        /// <summary>
        /// The string? columns start as null on a new object, unlike RowPointer in DOBase, which
        /// starts as an empty string.
        /// </summary>
        [Column("CTEXT")]
        public string? CTEXT { get; set; }
        [Column("STRANSTYPE")]
        public int? STRANSTYPE { get; set; }
        [Column("STRANSMARK")]
        public int? STRANSMARK { get; set; }
        [Column("CCASHIER")]
        public string? CCASHIER { get; set; }
        [Column("LLOCGRP")]
        public long? LLOCGRP { get; set; }
        [Column("LLOCATION")]
        public long? LLOCATION { get; set; }
        [Column("LQUANTITY")]
        public long? LQUANTITY { get; set; }
        [Column("SQUANTITYEXP")]
        public int? SQUANTITYEXP { get; set; }
        [Column("LTOTALQUANTITY")]
        public long? LTOTALQUANTITY { get; set; }
        [Column("SUNITTYPE")]
        public int? SUNITTYPE { get; set; }
        [Column("SUPEXP")]
        public int? SUPEXP { get; set; }
        [Column("LAMOUNT")]
        public long? LAMOUNT { get; set; }
        [Column("LSINGLEAMOUNT")]
        public long? LSINGLEAMOUNT { get; set; }
        [Column("SVAT")]
        public int? SVAT { get; set; }
        [Column("SVATKEY")]
        public int? SVATKEY { get; set; }
        [Column("LVATTOT")]
        public long? LVATTOT { get; set; }
        [Column("SDISCKEY")]
        public int? SDISCKEY { get; set; }
        [Column("SPAYMENTMASK")]
        public int? SPAYMENTMASK { get; set; }
        [Column("WCREDITCLASS")]
        public int? WCREDITCLASS { get; set; }
        [Column("SEXPONENT")]
        public int? SEXPONENT { get; set; }
        [Column("SCURRENCY")]
        public int? SCURRENCY { get; set; }
        [Column("SFACILITY")]
        public int? SFACILITY { get; set; }
        [Column("CEPAN")]
        public string? CEPAN { get; set; }
        [Column("SOPERATORKEY1")]
        public int? SOPERATORKEY1 { get; set; }
        [Column("LOPERATORKEY2")]
        public long? LOPERATORKEY2 { get; set; }
        [Column("STARIFFKEY")]
        public int? STARIFFKEY { get; set; }
        [Column("LARTATTRIBUT")]
        public long? LARTATTRIBUT { get; set; }
        [Column("LARTATTRIBUT2")]
        public long? LARTATTRIBUT2 { get; set; }
        [Column("SSALEFLAG")]
        public int? SSALEFLAG { get; set; }
        /// <summary>
        /// SAC1 to SAC32 form a run of 32 nullable short columns with no array or indexer over
        /// them, so code that walks them must name each property in turn.
        /// </summary>
        [Column("SAC1")]
        public short? SAC1 { get; set; }
        [Column("SAC2")]
        public short? SAC2 { get; set; }
        [Column("SAC3")]
        public short? SAC3 { get; set; }
        [Column("SAC4")]
        public short? SAC4 { get; set; }
        [Column("SAC5")]
        public short? SAC5 { get; set; }
        [Column("SAC6")]
        public short? SAC6 { get; set; }
        [Column("SAC7")]
        public short? SAC7 { get; set; }
        [Column("SAC8")]
        public short? SAC8 { get; set; }
        [Column("SAC9")]
        public short? SAC9 { get; set; }
        [Column("SAC10")]
        public short? SAC10 { get; set; }
        [Column("SAC11")]
        public short? SAC11 { get; set; }
        [Column("SAC12")]
        public short? SAC12 { get; set; }
        [Column("SAC13")]
        public short? SAC13 { get; set; }
        [Column("SAC14")]
        public short? SAC14 { get; set; }
        [Column("SAC15")]
        public short? SAC15 { get; set; }
        [Column("SAC16")]
        public short? SAC16 { get; set; }
        [Column("SAC17")]
        public short? SAC17 { get; set; }
        [Column("SAC18")]
        public short? SAC18 { get; set; }
        [Column("SAC19")]
        public short? SAC19 { get; set; }
        [Column("SAC20")]
        public short? SAC20 { get; set; }
        [Column("SAC21")]
        public short? SAC21 { get; set; }
        [Column("SAC22")]
        public short? SAC22 { get; set; }
        [Column("SAC23")]
        public short? SAC23 { get; set; }
        [Column("SAC24")]
        public short? SAC24 { get; set; }
        [Column("SAC25")]
        public short? SAC25 { get; set; }
        [Column("SAC26")]
        public short? SAC26 { get; set; }
        [Column("SAC27")]
        public short? SAC27 { get; set; }
        [Column("SAC28")]
        public short? SAC28 { get; set; }
        [Column("SAC29")]
        public short? SAC29 { get; set; }
        [Column("SAC30")]
        public short? SAC30 { get; set; }
        [Column("SAC31")]
        public short? SAC31 { get; set; }
        [Column("SAC32")]
        public short? SAC32 { get; set; }
        /// <summary>
        /// MAC1 to MAC8 repeat the same nullable short shape for eight more columns.
        /// </summary>
        [Column("MAC1")]
        public short? MAC1 { get; set; }
        [Column("MAC2")]
        public short? MAC2 { get; set; }
        [Column("MAC3")]
        public short? MAC3 { get; set; }
        [Column("MAC4")]
        public short? MAC4 { get; set; }
        [Column("MAC5")]
        public short? MAC5 { get; set; }
        [Column("MAC6")]
        public short? MAC6 { get; set; }
        [Column("MAC7")]
        public short? MAC7 { get; set; }
        [Column("MAC8")]
        public short? MAC8 { get; set; }
        [Column("SACCOUNTCOD")]
        public int? SACCOUNTCOD { get; set; }
        [Column("ZACCOUNTNO")]
        public long? ZACCOUNTNO { get; set; }
        [Column("LPREINVOICENO")]
        public long? LPREINVOICENO { get; set; }
        [Column("ZCOMPANY")]
        public long? ZCOMPANY { get; set; }
        [Column("CEAN")]
        public string? CEAN { get; set; }
        [Column("CEEAN")]
        public string? CEEAN { get; set; }
        [Column("SPUMP")]
        public int? SPUMP { get; set; }
        [Column("SSERVTYP")]
        public int? SSERVTYP { get; set; }
        [Column("LBUNDLEFACTOR")]
        public long? LBUNDLEFACTOR { get; set; }
        [Column("CPROMOTIONID")]
        public string? CPROMOTIONID { get; set; }
        [Column("ZIDLOCAL")]
        public long? ZIDLOCAL { get; set; }
        [Column("ZIDDEVICE")]
        public long? ZIDDEVICE { get; set; }
        [Column("ZEXTRECEIPTNO")]
        public long? ZEXTRECEIPTNO { get; set; }
        [Column("WASSISTNO")]
        public int? WASSISTNO { get; set; }
        [Column("CASSISTEPAN")]
        public string? CASSISTEPAN { get; set; }
        [Column("LASSISTTOTAL")]
        public long? LASSISTTOTAL { get; set; }
        /// <summary>
        /// TROWINSERTDATE is the second non-nullable DateTime; on a new object it is
        /// DateTime.MinValue until set, never null.
        /// </summary>
        [Column("TROWINSERTDATE")]
        public DateTime TROWINSERTDATE { get; set; }
        [Column("SDSINSTANCEREF")]
        public int? SDSINSTANCEREF { get; set; }
        [Column("NEWSTATSTATUS")]
        public short? NEWSTATSTATUS { get; set; }
        /// <summary>
        /// BEW_ and VWD_ each pair an int TAKEN column with a long LFILTERID column, and like
        /// NEWSTATSTATUS they fall outside the letter-to-type pattern of the other names.
        /// </summary>
        [Column("BEW_TAKEN")]
        public int? BEW_TAKEN { get; set; }
        [Column("BEW_LFILTERID")]
        public long? BEW_LFILTERID { get; set; }
        [Column("VWD_TAKEN")]
        public int? VWD_TAKEN { get; set; }
        [Column("VWD_LFILTERID")]
        public long? VWD_LFILTERID { get; set; }

    }
}
