/*
 * Reads call data from the configured SQL Server database with hand-written SQL instead of EF
 * mappings: a server edition and version string, plus conversation buildup and conversation rows
 * whose Begin lies in an inclusive local date-time range. Each query opens the context's
 * connection if it is closed and enlists in any transaction the context has started. It passes the
 * range bounds through Parameter_Add and maps rows to DO objects by column ordinals fetched once
 * per reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using NodaTime.Extensions;
using NodaTime;
using DorriBex.CommonLib.Extensions;
using DorriBex.Device.ZIU.Commend.Commend.DAL.Base;
using DorriBex.Device.ZIU.Commend.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Commend.DAL
{
    public class CommendContext : DBContextBase
    {
        public CommendContext(ICommendConfig config) : base(config)
        {
        }

        /// <summary>
        /// Sends the local date-time as a DateTime of unspecified kind, so no time zone shift is
        /// applied and 14:30 local is compared as 14:30 against the stored values.
        /// </summary>
        private static void Parameter_Add(DbCommand command, string name, LocalDateTime value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value.ToDateTimeUnspecified();
            command.Parameters.Add(parameter);
        }

        public async Task<string> MSSQLVersion_Get()
        {
            using (var command = Database.GetDbConnection().CreateCommand())
            {
                // The connection belongs to the context and is reused across queries; it is opened
                // only when closed, and disposing the command does not close it.
                if (command.Connection.State == ConnectionState.Closed) await command.Connection.OpenAsync();
                // SqlClient refuses to run a command on a connection that has a pending local
                // transaction unless the command carries it; null when no transaction is active.
                command.Transaction = Database.CurrentTransaction?.GetDbTransaction();
                command.CommandType = CommandType.Text;
                command.CommandText = $@"SELECT CAST(SERVERPROPERTY('Edition') AS NVARCHAR(100)) + ' (' + CAST(SERVERPROPERTY ('productversion') AS NVARCHAR(100)) + ')'";
                var returnValue = await command.ExecuteScalarAsync();
                // No row gives null, and a NULL result gives DBNull, whose ToString is empty, so
                // both return an empty string.
                return returnValue is null ? "" : returnValue.ToString();
            }
        }

        public async Task<List<ConversationBuildupDO>> ConversationBuildups_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime)
        {
            using (var command = Database.GetDbConnection().CreateCommand())
            {
                if (command.Connection.State == ConnectionState.Closed) await command.Connection.OpenAsync();
                command.Transaction = Database.CurrentTransaction?.GetDbTransaction();
                command.CommandType = CommandType.Text;
                // Both range ends are inclusive; rows without a Conversation are excluded, which
                // keeps the GetInt32 read below from meeting NULL.
                command.CommandText = @"
					SELECT 
						Conversation,
						[Begin],
						Duration,
						Call2
					FROM ConversationBuildup
					WHERE 
						[Begin] >= @fromDateTime
						AND [Begin] <= @toDateTime
						AND Conversation IS NOT NULL";
                Parameter_Add(command, "@fromDateTime", fromDateTime);
                Parameter_Add(command, "@toDateTime", toDateTime);

                var returnItem = new List<ConversationBuildupDO>();

                using (var reader = await command.ExecuteReaderAsync())
                {
                    // With no rows the ordinals are never looked up and an empty list, not null,
                    // is returned.
                    if (reader.HasRows)
                    {
                        // Ordinals are resolved by name once before the loop; GetOrdinal throws if
                        // a column is missing.
                        int conversationIndex = reader.GetOrdinal("Conversation");
                        int beginIndex = reader.GetOrdinal("Begin");
                        int durationIndex = reader.GetOrdinal("Duration");
                        int call2Index = reader.GetOrdinal("Call2");
                        while (await reader.ReadAsync())
                        {
                            // Begin keeps the stored wall-clock value; Duration is read with
                            // GetDouble, so the column must be a float type, and is converted to
                            // decimal, e.g. 12.5 becomes 12.5m.
                            var newItem = new ConversationBuildupDO
                            {
                                Conversation = reader.GetInt32(conversationIndex),
                                Begin = reader.GetDateTime(beginIndex).ToLocalDateTime(),
                                Duration = (decimal)reader.GetDouble(durationIndex),
                                Call2 = reader.GetString(call2Index)
                            };
                            returnItem.Add(newItem);
                        }
                    }
                }

                return returnItem;
            }
        }

        public async Task<List<ConversationDO>> Conversations_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime)
        {
            using (var command = Database.GetDbConnection().CreateCommand())
            {
                if (command.Connection.State == ConnectionState.Closed) await command.Connection.OpenAsync();
                command.Transaction = Database.CurrentTransaction?.GetDbTransaction();
                command.CommandType = CommandType.Text;
                // Same inclusive Begin range as the buildup query, but limited to conversations
                // whose BuildUp is not NULL.
                command.CommandText = @"
					SELECT 
						Oid,
						[Begin],
						DurationSeconds,
						OperatorLogon,
						[Call]
					FROM Conversation
					WHERE 
						[Begin] >= @fromDateTime
						AND[Begin] <= @toDateTime
						AND BuildUp IS NOT NULL";
                Parameter_Add(command, "@fromDateTime", fromDateTime);
                Parameter_Add(command, "@toDateTime", toDateTime);

                var returnItem = new List<ConversationDO>();

                using (var reader = await command.ExecuteReaderAsync())
                {
                    if (reader.HasRows)
                    {
                        int oidIndex = reader.GetOrdinal("Oid");
                        int beginIndex = reader.GetOrdinal("Begin");
                        int durationSecondsIndex = reader.GetOrdinal("DurationSeconds");
                        int operatorLoginIndex = reader.GetOrdinal("OperatorLogon");
                        int callIndex = reader.GetOrdinal("Call");
                        while (await reader.ReadAsync())
                        {
                            // OperatorLogon is the only column checked for NULL: DBNull becomes
                            // null, otherwise the int is widened to long; DurationSeconds uses the
                            // same double-to-decimal read as Duration.
                            var newItem = new ConversationDO
                            {
                                Oid = reader.GetInt32(oidIndex),
                                Begin = reader.GetDateTime(beginIndex).ToLocalDateTime(),
                                DurationSeconds = (decimal)reader.GetDouble(durationSecondsIndex),
                                OperatorLogon = reader.IsDBNull(operatorLoginIndex) ? default(long?) : reader.GetInt32(operatorLoginIndex),
                                Call = reader.GetString(callIndex)
                            };
                            returnItem.Add(newItem);
                        }
                    }
                }

                return returnItem;
            }
        }
    }
}
