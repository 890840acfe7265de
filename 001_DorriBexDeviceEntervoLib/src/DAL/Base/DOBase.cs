/*
 * Base for data objects; every derived row also carries Oracle's ORA_ROWSCN change number and
 * ROWID row address.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DorriBex.Device.EntervoLib.DAL.Base
{
    public abstract class DOBase
    {
        [Column("ORA_ROWSCN")]
        public long RowVersion { get; set; }

        [Column("ROWID")]
        public string RowPointer { get; set; } = "";
    }
}
