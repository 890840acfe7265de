/*
 * Maps rows of the GEOMETRY_L table, with each column going to the property of the same name.
 * UnitOfWork splits these rows into facilities and devices by SDEVTYPE.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    [Table("GEOMETRY_L")]
    public class GeometryLDO : DOBase
    {
        /// <summary>
        /// SOBJKEY1, SOBJKEY2 and SDSINSTANCEREF are the only non-nullable columns here.
        /// </summary>
        [Column("SOBJKEY1")]
        public int SOBJKEY1 { get; set; }
        [Column("SOBJKEY2")]
        public int SOBJKEY2 { get; set; }
        [Column("SGRPKEY")]
        public int? SGRPKEY { get; set; }
        /// <summary>
        /// UnitOfWork treats the values 95 and 82 as facilities and every other value, null
        /// included, as devices.
        /// </summary>
        [Column("SDEVTYPE")]
        public int? SDEVTYPE { get; set; }
        [Column("SOBJTYPE")]
        public int? SOBJTYPE { get; set; }
        [Column("SSTRUCTFLAG")]
        public int? SSTRUCTFLAG { get; set; }
        [Column("CLONGTEXT")]
        public string? CLONGTEXT { get; set; }
        [Column("CSHORTTEXT")]
        public string? CSHORTTEXT { get; set; }
        [Column("LPICADDR")]
        public long? LPICADDR { get; set; }
        [Column("SDIFFCNTRACTIVE")]
        public int? SDIFFCNTRACTIVE { get; set; }
        [Column("SDIFFCNTRSHOW")]
        public int? SDIFFCNTRSHOW { get; set; }
        [Column("SDEVACTIVE")]
        public int? SDEVACTIVE { get; set; }
        [Column("SDEVSHOW")]
        public int? SDEVSHOW { get; set; }
        [Column("SEMPROGDEF")]
        public int? SEMPROGDEF { get; set; }
        [Column("SHOTCTRLDEF")]
        public int? SHOTCTRLDEF { get; set; }
        /// <summary>
        /// This SDSINSTANCEREF is declared non-nullable, unlike the one in the tariff and identity
        /// DOs, so every row must hold a value.
        /// </summary>
        [Column("SDSINSTANCEREF")]
        public int SDSINSTANCEREF { get; set; }
        [Column("LDSRECID")]
        public long? LDSRECID { get; set; }
        [Column("LDSVERSION")]
        public long? LDSVERSION { get; set; }
    }
}
