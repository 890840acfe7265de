/*
 * Reads data from an Oracle database through hand-written SQL run on the Entity Framework
 * connection, and maps four tables as DbSets with composite keys. Each query method follows one
 * pattern: take the context's connection, open it if it is closed, join the context's current
 * transaction if there is one, run the SQL, and copy each row into a new data object. Events_Get
 * and Events_Count use the same Ereignis filters, so a caller can count a set and then fetch it in
 * pages. Events_Get and both transaction queries page with row_number windows, and
 * Card_Movements_Get filters on ORA_ROWSCN so that callers can read in increments.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using DorriBex.Device.EntervoLib.DAL.DO;
using DorriBex.Device.EntervoLib.DAL.Base;
using System.Data;
using DorriBex.Common.EncryptionLib;
using DorriBex.Device.EntervoLib.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NodaTime;
using NodaTime.Extensions;
using DorriBex.CommonLib.Extensions;

namespace DorriBex.Device.EntervoLib.DAL
{
    /// <summary>
    /// The query methods read with a DbDataReader and bypass EF's entity mapping; only the DbSets
    /// at the end go through the model. A method that opens the shared connection leaves it open,
    /// so later calls on the same instance reuse that open connection.
    /// </summary>
    public class EntervoContext : DBContextBase
    {
        #region database
        /// <summary>
        /// All connection settings reach the base class through config.
        /// </summary>
        public EntervoContext(IEntervoConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// Lists every Event row with its text in the given language. Because of the LEFT JOIN, an
        /// event without a matching text still appears, with Text left unset.
        /// </summary>
        public async Task<IEnumerable<EventTypeDO>> EventTypes_Get(long langRef)
        {
            // The connection belongs to the context, so only the command is disposed here.
            using var command = this.Database.GetDbConnection().CreateCommand();
            // The connection is opened only when it is closed, so one already opened by an earlier
            // call or by a transaction is reused.
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            // This joins the transaction the context has begun. When none is active,
            // CurrentTransaction is null and Transaction stays null.
            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            // The subquery groups by LTextId and takes MAX(CText), which gives at most one text
            // per id, so the join cannot repeat an event row. Unlike the event-list queries below,
            // it also keeps only texts with sdevtype 0.
            command.CommandText = $@"
SELECT
	LEVID,
	CText
FROM Event EV
	LEFT JOIN (SELECT LTextId, MAX(CText) CText FROM Text_G WHERE LAppGrpRef = 515 and LlangRef = {langRef} and sdevtype = 0 GROUP BY LTextId) T ON T.LTextId = ev.ltextref
";

            List<EventTypeDO> returnItem = new List<EventTypeDO>();
            using var reader = await command.ExecuteReaderAsync(); 
            // With no rows the method returns an empty list. Ordinals are resolved once, before
            // the loop, and not for each row.
            if (reader.HasRows)
            {
                int textIndex = reader.GetOrdinal("CText");
                // The name is matched against the LEVID column in the select list without regard
                // to case.
                int lEvIdIndex = reader.GetOrdinal("lEvId");

                while (await reader.ReadAsync())
                {
                    EventTypeDO item = new EventTypeDO();
                    // Both columns can be null, text through the LEFT JOIN, so each one is copied
                    // only when present.
                    if(!reader.IsDBNull(textIndex))
                        item.Text = reader.GetString(textIndex);
                    if (!reader.IsDBNull(lEvIdIndex))
                        item.EventCode = reader.GetInt64(lEvIdIndex);

                    returnItem.Add(item);
                }
            }

            return returnItem;
        }

        /// <summary>
        /// Returns one page of Ereignis rows between datumFrom and datumTo, ordered by Ereig_Datum.
        /// Each row carries the event text, the event code and the Geometry group key where those
        /// exist. Datum is a string, so the range test and the ordering are string comparisons, and
        /// both bounds must use the stored column's text layout to select the rows they appear to.
        /// </summary>
        public async Task<IEnumerable<EventDO>> Events_Get(string datumFrom, string datumTo, long langRef, long skip, long take)
        {
            using var command = this.Database.GetDbConnection().CreateCommand();
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            // The inner query numbers the matching rows from 1 by Ereig_Datum, and the outer WHERE
            // keeps rows numbered skip through skip + take, both ends included. For example, skip
            // 20 and take 10 keep RN 20 to 30. langRef, skip and take are put into the text as
            // numbers, while the dates are bound through :datumFrom and :datumTo.
            command.CommandText = $@"
SELECT
	Datum,
	DeviceCode,
	CellCode,
	FacilityCode,
	Text,
	lEvId
FROM (
	SELECT
		ER.Ereig_Datum Datum,
		ER.Ereig_Geraete_Nr DeviceCode,
		ER.Ereig_ZR_Nr CellCode,
		G.sGrpKey FacilityCode,
		T.cText Text,
		EV.lEvId,
		row_number() over (Order by ER.Ereig_Datum) RN
	FROM Ereignis ER
		LEFT JOIN Event EV ON ER.Ereig_Code = EV.lEvId
		LEFT JOIN (SELECT LTextId, MAX(CText) CText FROM Text_G WHERE LAppGrpRef = 515 and LlangRef = {langRef} GROUP BY LTextId) T ON T.LTextId = ev.ltextref
		LEFT JOIN Geometry G ON G.SObjKey1 = er.Ereig_ZR_Nr AND G.SObjKey2 = ER.Ereig_Geraete_Nr
	WHERE  Ereig_Datum like '01%'
		AND Ereig_Geraete_Nr < 1000
		AND EREIG_DATUM >= :datumFrom AND EREIG_DATUM <= :datumTo
	)
WHERE RN BETWEEN {skip} AND {skip + take}";
            // Parameter names leave out the colon used in the SQL text. A null bound becomes
            // DBNull, and since a comparison with NULL matches no row, the query then returns
            // nothing.
            IDbDataParameter fromPar = command.CreateParameter();
            fromPar.ParameterName = "datumFrom";
            fromPar.DbType = DbType.String;
            fromPar.Direction = ParameterDirection.Input;
            fromPar.Value = (object?)datumFrom ?? DBNull.Value;
            command.Parameters.Add(fromPar);
            IDbDataParameter toPar = command.CreateParameter();
            toPar.ParameterName = "datumTo";
            toPar.DbType = DbType.String;
            toPar.Direction = ParameterDirection.Input;
            toPar.Value = (object?)datumTo ?? DBNull.Value;
            command.Parameters.Add(toPar);

            List<EventDO> returnItem = new List<EventDO>();
            using var reader = await command.ExecuteReaderAsync();
            if (reader.HasRows)
            {
                // Ordinals use the aliases from the outer select, not the Ereignis column names.
                int datumIndex = reader.GetOrdinal("Datum");
                int deviceCodeIndex = reader.GetOrdinal("DeviceCode");
                int cellCodeIndex = reader.GetOrdinal("CellCode");
                int facilityCodeIndex = reader.GetOrdinal("FacilityCode");
                int textIndex = reader.GetOrdinal("Text");
                int lEvIdIndex = reader.GetOrdinal("lEvId");

                while (await reader.ReadAsync())
                {
                    EventDO item = new EventDO();
                    item.Datum = reader.GetString(datumIndex);
                    // The remaining columns come from LEFT JOINs or nullable columns and stay
                    // unset when they are null.
                    if (!reader.IsDBNull(deviceCodeIndex))
                        item.DeviceCode = reader.GetInt64(deviceCodeIndex);
                    if (!reader.IsDBNull(cellCodeIndex))
                        item.CellCode = reader.GetInt64(cellCodeIndex);
                    if (!reader.IsDBNull(facilityCodeIndex))
                        item.FacilityCode = reader.GetInt64(facilityCodeIndex);
                    if (!reader.IsDBNull(textIndex))
                        item.Text = reader.GetString(textIndex);
                    if (!reader.IsDBNull(lEvIdIndex))
                        item.EventCode = reader.GetInt64(lEvIdIndex);

                    returnItem.Add(item);
                }
            }

            return returnItem;
        }

        /// <summary>
        /// Counts the rows that Events_Get pages through, using the same filters, parameters and
        /// text join but without the Geometry join.
        /// </summary>
        public async Task<long> Events_Count(string datumFrom, string datumTo, long langRef)
        {
            using var command = this.Database.GetDbConnection().CreateCommand();
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = $@"

	SELECT 
		COUNT(*)
	FROM Ereignis ER
		LEFT JOIN Event EV ON ER.Ereig_Code = EV.lEvId
		LEFT JOIN (SELECT LTextId, MAX(CText) CText FROM Text_G WHERE LAppGrpRef = 515 and LlangRef = {langRef} GROUP BY LTextId) T ON T.LTextId = ev.ltextref
	WHERE Ereig_Datum like '01%'
		AND Ereig_Geraete_Nr < 1000
		AND EREIG_DATUM >= :datumFrom AND EREIG_DATUM <= :datumTo
	";
            // These parameters are built exactly as in Events_Get, so the count and the pages see
            // the same bounds.
            IDbDataParameter fromPar = command.CreateParameter();
            fromPar.ParameterName = "datumFrom";
            fromPar.DbType = DbType.String;
            fromPar.Direction = ParameterDirection.Input;
            fromPar.Value = (object?)datumFrom ?? DBNull.Value;
            command.Parameters.Add(fromPar);
            IDbDataParameter toPar = command.CreateParameter();
            toPar.ParameterName = "datumTo";
            toPar.DbType = DbType.String;
            toPar.Direction = ParameterDirection.Input;
            toPar.Value = (object?)datumTo ?? DBNull.Value;
            command.Parameters.Add(toPar);

            // A null scalar, meaning no result row, maps to 0.
            var fieldObject = await command.ExecuteScalarAsync();
            if (fieldObject == null)
                return 0;

            return Convert.ToInt64(fieldObject);
        }

        /// <summary>
        /// Reads LLANGREF from the StatChar row whose sCompRef equals DB_Info.sLocal. The inner
        /// select must yield a single row for the comparison to run, and 0 is returned when the
        /// outer select finds no row.
        /// </summary>
        public async Task<long> Entervo_LanguageRef()
        {
            using var command = this.Database.GetDbConnection().CreateCommand();
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "select LLANGREF from StatChar where sCompRef = (select sLocal from DB_Info)";

            var fieldObject = await command.ExecuteScalarAsync();
            if (fieldObject == null)
                return 0;

            return Convert.ToInt64(fieldObject);
        }

        /// <summary>
        /// Returns the first column of the first v$version row whose banner starts with Oracle, or
        /// an empty string when no row matches.
        /// </summary>
        public async Task<String> OracleVersion_Get()
        {
            using var command = this.Database.GetDbConnection().CreateCommand();
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "SELECT * FROM v$version WHERE banner LIKE 'Oracle%'";

            var fieldObject = await command.ExecuteScalarAsync();
            if (fieldObject == null)
                return "";

            return fieldObject.ToString() ?? "";
        }

        /// <summary>
        /// Returns one page of UDBMovement rows after fromDateTime and up to and including
        /// toDateTime. A row is included if its type is in the entry type list, or if it is type 41
        /// and its article class is 0, its card type is 1 and its card subtype is 2, 3 or 6. Each
        /// row is joined to its identity data by global id, computer and EPAN.
        /// </summary>
        public async Task<List<TransactionDO>> Transactions_Entry_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime, long skip, long take)
        {
            using var command = this.Database.GetDbConnection().CreateCommand();
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            // Each bound is written as fourteen-digit yyyyMMddHHmmss text and parsed back by
            // to_date with the matching mask, so a time of 08:05:09 ends in 080509. Rows are
            // numbered by time, type and device, and the outer WHERE keeps row numbers skip
            // through skip + take inclusive.
            command.CommandText = $@"
SELECT
	tActionTime, cEPAN, sFacility, sDevice, sCardType, sComputer, cLicensePlate, sTransType
FROM (
		SELECT u.tActionTime, u.cEPAN, i.sFacility, u.sDevice, i.sCardType, i.sComputer, i.cLicensePlate, u.sTransType, row_number() OVER (Order by u.tActionTime, u.sTransType, u.sDevice) RN
		FROM UDBMovement u
			LEFT JOIN UDBIdentData i ON u.lGlobalID = i.lGlobalRef
				AND u.sComputer = i.sComputer
				AND u.cEPAN = i.cEPAN
		WHERE
			(u.sTransType IN (1,2,3,4,5,6,7,8,9,49,63,88) OR
				(u.sTransType = 41
					AND u.sArtClassref = 0
					AND i.sCardType = 1
					AND i.sCardSubType in (2,3,6)))
			AND u.TActionTime > to_date('{fromDateTime.ToString("yyyyMMddHHmmss", null)}', 'yyyymmddhh24miss')
			AND u.TActionTime <= to_date('{toDateTime.ToString("yyyyMMddHHmmss", null)}', 'yyyymmddhh24miss')
		ORDER BY u.tActionTime, u.sTransType
	)
WHERE RN BETWEEN {skip} AND {skip + take}";

            List<TransactionDO> returnItem = new List<TransactionDO>();
            using var reader = await command.ExecuteReaderAsync();
            if (reader.HasRows)
            {
                // Ordinals are resolved once; the outer select exposes these column names
                // unchanged.
                int actionTimeIndex = reader.GetOrdinal("tActionTime");
                int epanIndex = reader.GetOrdinal("cEPAN");
                int facilityIndex = reader.GetOrdinal("sFacility");
                int deviceCodeIndex = reader.GetOrdinal("sDevice");
                int cardTypeIndex = reader.GetOrdinal("sCardType");
                int computerIndex = reader.GetOrdinal("sComputer");
                int licensePlateIndex = reader.GetOrdinal("cLicensePlate");
                int transTypeIndex = reader.GetOrdinal("sTransType");

                while (await reader.ReadAsync())
                {
                    TransactionDO item = new TransactionDO();
                    // ActionTime is copied as a DateTime straight from the reader.
                    item.ActionTime = reader.GetDateTime(actionTimeIndex);
                    item.EPan = reader.GetString(epanIndex);
                    item.FacilityCode = reader.GetString(facilityIndex);
                    item.DeviceCode = reader.GetString(deviceCodeIndex);
                    item.CardType = reader.GetString(cardTypeIndex);
                    // When a movement has no plate, LicencePlate is left unset.
                    if (!reader.IsDBNull(licensePlateIndex))
                        item.LicencePlate = reader.GetString(licensePlateIndex);
                    // The identity row's sComputer goes into CellCode.
                    item.CellCode = reader.GetString(computerIndex);
                    item.TransactionType = reader.GetString(transTypeIndex);

                    returnItem.Add(item);
                }
            }

            return returnItem;
        }

        /// <summary>
        /// Works like Transactions_Entry_Get, but the entry types are replaced by the exit types 11
        /// to 19. The type 41 clause is identical in both methods, so such rows are returned by
        /// each.
        /// </summary>
        public async Task<List<TransactionDO>> Transactions_Exit_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime, long skip, long take)
        {
            using var command = this.Database.GetDbConnection().CreateCommand();
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            // The window and date bounds work as in the entry query, so the two pages can be read
            // with the same skip and take values.
            command.CommandText = $@"
SELECT
	tActionTime, cEPAN, sFacility,  sDevice, sCardType, sComputer, cLicensePlate, sTransType
FROM (
		SELECT u.tActionTime, u.cEPAN, i.sFacility, u.sDevice, i.sCardType, i.sComputer, i.cLicensePlate, u.sTransType,	row_number() over (Order by u.tActionTime, u.sTransType, u.sDevice) RN
		FROM UDBMovement u
			LEFT JOIN UDBIdentData i ON
				u.lGlobalID = i.lGlobalRef
				AND u.sComputer = i.sComputer
				AND u.cEPAN = i.cEPAN
		WHERE (u.sTransType IN (11,12,13,14,15,16,17,18,19) 
				OR (u.sTransType = 41
					AND u.sArtClassref = 0
					AND i.sCardType = 1
					AND i.sCardSubType in (2,3,6)))
			AND u.TActionTime > to_date('{fromDateTime.ToString("yyyyMMddHHmmss", null)}', 'yyyymmddhh24miss')
			AND u.TActionTime <= to_date('{toDateTime.ToString("yyyyMMddHHmmss", null)}', 'yyyymmddhh24miss')
		ORDER BY u.tActionTime, u.sTransType
	)
WHERE RN BETWEEN {skip} AND {skip + take}";

            List<TransactionDO> returnItem = new List<TransactionDO>();
            using var reader = await command.ExecuteReaderAsync();
            if (reader.HasRows)
            {
                int actionTimeIndex = reader.GetOrdinal("tActionTime");
                int epanIndex = reader.GetOrdinal("cEPAN");
                int facilityIndex = reader.GetOrdinal("sFacility");
                int deviceCodeIndex = reader.GetOrdinal("sDevice");
                int cardTypeIndex = reader.GetOrdinal("sCardType");
                int computerIndex = reader.GetOrdinal("sComputer");
                int licensePlateIndex = reader.GetOrdinal("cLicensePlate");
                int transTypeIndex = reader.GetOrdinal("sTransType");

                while (await reader.ReadAsync())
                {
                    TransactionDO item = new TransactionDO();
                    item.ActionTime = reader.GetDateTime(actionTimeIndex);
                    item.EPan = reader.GetString(epanIndex);
                    item.FacilityCode = reader.GetString(facilityIndex);
                    item.DeviceCode = reader.GetString(deviceCodeIndex);
                    item.CardType = reader.GetString(cardTypeIndex);
                    if (!reader.IsDBNull(licensePlateIndex))
                        item.LicencePlate = reader.GetString(licensePlateIndex);
                    // As in the entry query, sComputer is stored in CellCode.
                    item.CellCode = reader.GetString(computerIndex);
                    item.TransactionType = reader.GetString(transTypeIndex);

                    returnItem.Add(item);
                }
            }

            return returnItem;
        }

        /// <summary>
        /// Returns every UDBMovement row of each (zIDLocal, zIDDevice, lBlock) group that has at
        /// least one qualifying row in the time window, with no paging. The inner SELECT DISTINCT
        /// finds the group keys, and the INNER JOIN brings back all rows of those groups. A row
        /// outside the window, or one that fails the article test, therefore still appears when it
        /// shares a group with a qualifying row.
        /// </summary>
        public async Task<List<PaymentDO>> Payments_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime)
        {
            using var command = this.Database.GetDbConnection().CreateCommand();
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            // Taken together, the OR branches accept a row with class 1000 and article 1 to 6,
            // with class 1010, or with bit 16 set in Lartattribut, because the last branch already
            // accepts every row the 42/43/49 branch does. The identity join here matches on global
            // id, computer and action time rather than EPAN.
            command.CommandText = $@"
	SELECT 
		udb.zIDLocal,
		udb.zIDDevice,
		udb.lBlock,
		udb.tActionTime, 
		udb.sFacility, 
		udb.sDevice, 
		udb.sArtClassRef, 
		udb.lArtRef, 
		udb.lAmount, 
		udb.lVatTot, 
		udb.cEPAN,
		udb.lSequenz, 
		udb.sTariffKey,
		udi.ClicensePlate
		
	FROM UDBMovement udb
		LEFT JOIN udbidentdata udi ON 
			udb.lglobalid = udi.lglobalref 
			AND udb.scomputer = udi.scomputer 
			AND udb.tactiontime = udi.tactiontime
		INNER JOIN 
			(SELECT DISTINCT zIDLocal, zIDDevice, lBlock 
				FROM UDBMovement
				WHERE (
						(sArtClassRef = 1000 and lArtRef Between 1 and 6)
							or (sTranstype in (42,43,49) and lAmount = 0 and bitand(Lartattribut,16) = 16)
							or (sArtClassref = 1010)
							or (bitand(Lartattribut,16) = 16 or sArtClassRef = 1010)
						)
					AND TActionTime > to_date('{fromDateTime.ToString("yyyyMMddHHmmss", null)}', 'yyyymmddhh24miss')
					AND TActionTime <= to_date('{toDateTime.ToString("yyyyMMddHHmmss", null)}', 'yyyymmddhh24miss'))
			F ON 
				udb.zIDLocal = f.zIDLocal
				AND udb.zIDDevice = f.zIDDevice
				AND udb.lBlock = f.lBlock";

            // The result holds one PaymentDO per movement row, so a group with several rows yields
            // several entries.
            List<PaymentDO> returnItem = new List<PaymentDO>();
            using var reader = await command.ExecuteReaderAsync();
            if (reader.HasRows)
            {
                int idLocalIndex = reader.GetOrdinal("zIDLocal");
                int idDeviceIndex = reader.GetOrdinal("zIDDevice");
                int blockIndex = reader.GetOrdinal("lBlock");
                int actionTimeIndex = reader.GetOrdinal("tActionTime");
                int facilityIndex = reader.GetOrdinal("sFacility");
                int deviceIndex = reader.GetOrdinal("sDevice");
                int artClassRefIndex = reader.GetOrdinal("sArtClassRef");
                int artRefIndex = reader.GetOrdinal("lArtRef");
                int amountIndex = reader.GetOrdinal("lAmount");
                int vatIndex = reader.GetOrdinal("lVatTot");
                int ePanIndex = reader.GetOrdinal("cEPAN");
                int sequenceIndex = reader.GetOrdinal("lSequenz");
                int tariffIndex = reader.GetOrdinal("sTariffKey");
                int licencePlateIndex = reader.GetOrdinal("ClicensePlate");

                while (await reader.ReadAsync())
                {
                    PaymentDO item = new PaymentDO();
                    item.IdLocal = reader.GetInt64(idLocalIndex);
                    item.IdDevice = reader.GetInt64(idDeviceIndex);
                    item.Block = reader.GetInt64(blockIndex);
                    // ToLocalDateTime keeps the DateTime's clock fields as a NodaTime
                    // LocalDateTime and ignores its Kind.
                    item.ActionTime = reader.GetDateTime(actionTimeIndex).ToLocalDateTime();
                    item.Facility = reader.GetInt64(facilityIndex);
                    item.Device = reader.GetInt64(deviceIndex);
                    item.ArtClassRef = reader.GetInt64(artClassRefIndex);
                    item.ArtRef = reader.GetInt64(artRefIndex);
                    item.Amount = reader.GetInt64(amountIndex);
                    item.Vat = reader.GetInt64(vatIndex);
                    // EPAN and the licence plate are left unset when null; the plate is null
                    // whenever no identity row matched the join.
                    if (!reader.IsDBNull(ePanIndex))
                        item.EPan = reader.GetString(ePanIndex);
                    item.Sequence = reader.GetInt64(sequenceIndex);
                    item.Tariff = reader.GetInt64(tariffIndex);
                    if (!reader.IsDBNull(licencePlateIndex))
                        item.LicencePlate = reader.GetString(licencePlateIndex);

                    returnItem.Add(item);
                }
            }

            return returnItem;
        }
        #endregion

        #region API
        /// <summary>
        /// Returns card movements of types 2, 12 and 22 whose ORA_ROWSCN is greater than
        /// syncRowVersion and whose action time is earlier than one month from now, optionally
        /// limited to the given facilities. Each row's ORA_ROWSCN comes back as RowVersion, so
        /// passing the largest value seen as the next syncRowVersion returns only rows committed
        /// after it.
        /// </summary>
        public async Task<List<MovementDO>> Card_Movements_Get(long syncRowVersion, List<int>? facility)
        {
            using var command = this.Database.GetDbConnection().CreateCommand();

            // A null or empty list adds no facility filter, while [3, 7] becomes AND SFACILITY
            // IN(3, 7). The values are ints, so only numbers enter the SQL text.
            string facilityQuery = "";
            if (facility != null && facility.Count > 0)
            {
                facilityQuery = $"	AND SFACILITY IN({facility[0]}";
                for (int x = 1; x < facility.Count; x++)
                    facilityQuery += $", {facility[x]}";
                facilityQuery += ")";
            }

            // The connection is opened after the filter text is built, as in the other methods,
            // and left open.
            if (command.Connection.State == System.Data.ConnectionState.Closed)
                await command.Connection.OpenAsync();

            command.Transaction = this.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandType = System.Data.CommandType.Text;
            // TIMEUTS casts the DATE to a TIMESTAMP and converts it from the session time zone to
            // UTC, while TIMELOCAL keeps the stored clock time. ORA_ROWSCN is tracked per data
            // block unless the table keeps row-level dependencies, so a row can show a higher
            // value when a neighbouring row changes. The facility clause is appended after the
            // ORA_ROWSCN condition.
            command.CommandText = @"
SELECT CAST(TACTIONTIME AS TIMESTAMP) AT TIME ZONE 'UTC' as TIMEUTS, CAST(TACTIONTIME AS TIMESTAMP) as TIMELOCAL, SFACILITY, SDEVICE, CEPAN, ORA_ROWSCN
FROM UDBMOVEMENT
WHERE TACTIONTIME < ADD_MONTHS(SYSDATE, 1)
	AND STRANSTYPE IN(2, 12, 22)
	AND CEPAN LIKE '%????'
	AND ORA_ROWSCN > :1
" + facilityQuery;
            // The :1 placeholder is bound by the name 1. A syncRowVersion of 0 returns every
            // matching row, since each committed row has a positive ORA_ROWSCN.
            IDbDataParameter par = command.CreateParameter();
            par.ParameterName = "1";
            par.DbType = DbType.Int64;
            par.Direction = ParameterDirection.Input;
            par.Value = syncRowVersion;
            command.Parameters.Add(par);
            
            List<MovementDO> returnItem = new List<MovementDO>();
            using var reader = await command.ExecuteReaderAsync();
            if (reader.HasRows)
            {
                int timeUTCIndex = reader.GetOrdinal("TIMEUTS");
                int timeLocalIndex = reader.GetOrdinal("TIMELOCAL");
                int facilityIndex = reader.GetOrdinal("SFACILITY");
                int deviceIndex = reader.GetOrdinal("SDEVICE");
                int epanIndex = reader.GetOrdinal("CEPAN");
                int rowVersionIndex = reader.GetOrdinal("ORA_ROWSCN");

                while (await reader.ReadAsync())
                {
                    MovementDO item = new MovementDO();
                    item.ActionTimeUTC = reader.GetDateTime(timeUTCIndex);
                    item.ActionTime = reader.GetDateTime(timeLocalIndex);
                    // Facility is read as Int32 and the device code as a string, whereas the
                    // payment query reads both as Int64.
                    item.Facility = reader.GetInt32(facilityIndex);
                    item.DeviceCode = reader.GetString(deviceIndex);
                    item.EPAN = reader.GetString(epanIndex);
                    // RowVersion is the value a caller would compare against syncRowVersion on the
                    // next call.
                    item.RowVersion = reader.GetInt64(rowVersionIndex);

                    returnItem.Add(item);
                }
            }

            return returnItem;
        }
        #endregion
        /// <summary>
        /// These are the entity sets for the four tables mapped through EF. Their keys are set in
        /// OnModelCreating because each key is composite or does not follow EF's Id naming
        /// convention.
        /// </summary>
        public DbSet<GeometryLDO> GeometryLs { get; set; }
        public DbSet<TariffDataDO> TariffDatas { get; set; }
        public DbSet<UDBIdentityDO> UDBIdentities { get; set; }
        public DbSet<UDBMovementDO> UDBMovements { get; set; }
        #region init
        /// <summary>
        /// Declares the primary keys EF uses to track entities: an entity type needs a key to be
        /// tracked, and two instances with the same key values in one context are treated as the
        /// same row. GeometryLDO is keyed by two object keys and an instance reference, and
        /// identities and movements by global id plus computer, so rows sharing a global id on
        /// different computers stay distinct.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<GeometryLDO>()
                .HasKey(key => new {
                    key.SOBJKEY1,
                    key.SOBJKEY2,
                    key.SDSINSTANCEREF
                });
            modelBuilder.Entity<TariffDataDO>()
                .HasKey(key => new {
                    key.LTARIFFDATAID
                });
            modelBuilder.Entity<UDBIdentityDO>()
                .HasKey(key => new {
                    key.LGLOBALREF,
                    key.SCOMPUTER
                });
            modelBuilder.Entity<UDBMovementDO>()
                .HasKey(key => new {
                    key.LGLOBALID,
                    key.SCOMPUTER
                });
        }
        #endregion
    }
}
