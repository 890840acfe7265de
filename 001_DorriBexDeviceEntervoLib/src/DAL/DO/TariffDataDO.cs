/*
 * Maps rows of the TARIFFDATA30 table, with each column going to the property of the same name.
 * Only LTARIFFDATAID is non-nullable. UnitOfWork.Tariffs_GetAll reads every row into this type.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    [Table("TARIFFDATA30")]
    public class TariffDataDO : DOBase
    {
        [Column("LTARIFFDATAID")]
        public long LTARIFFDATAID { get; set; }
        [Column("CDESC")]
        public string? CDESC { get; set; }
        [Column("SDSINSTANCEREF")]
        public int? SDSINSTANCEREF { get; set; }
        [Column("LDSRECID")]
        public long? LDSRECID { get; set; }
        [Column("LDSVERSION")]
        public long? LDSVERSION { get; set; }
    }
}
