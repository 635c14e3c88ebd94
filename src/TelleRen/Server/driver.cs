/*
 * Runs MySQL queries for this resource through local events. The WSQL constructor registers one
 * handler per operation under "<resource name>:<operation>"; each handler opens its own
 * connection, binds the given parameters by name, runs the command and passes the result, or the
 * exception, to the caller's callback. The static wrappers raise those same events and turn the
 * callback into a Task, so awaiting one gives the result or rethrows the database error. A
 * wrapper's task completes only once a WSQL handler has called back.
 */
using CitizenFX.Core;
using CitizenFX.Core.Native;
using TelleRen;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Linq;
using MySqlConnector;
using KeyValue = System.Collections.Generic.Dictionary<string, object>;

/// <summary>
/// Shape of the callback the wrappers send with each event; they ignore its second argument.
/// </summary>
public delegate void CFXCallback(object result, string query = null);
namespace TelleRen.Server
{
    public class WSQL : BaseScript
    {
        // Answers the events below on MariaDB, with the connection string of the convar mysql_connection_string.
        public WSQL()
        {
            Answer("executeAsync", async command =>
            {
                object rows = await Rows(command);
                // A SELECT with no rows yields null rather than an empty list, while a statement
                // with no result set yields its affected-row count.
                return rows is List<object> list && list.Count == 0 ? null : rows;
            });
            Answer("insertAsync", async command =>
            {
                await command.ExecuteNonQueryAsync();
                // LastInsertedId is a long, and this cast narrows it to int.
                return (int)command.LastInsertedId;
            });
            Answer("fetchAllAsync", Rows);
            Answer("fetchScalarAsync", async command => await command.ExecuteScalarAsync());
            // FirstOrDefault gives null when no rows match; a statement without a result set makes
            // Rows return an int, so the cast throws and the callback receives that exception.
            Answer("fetchFirstAsync", async command => ((List<object>)await Rows(command)).FirstOrDefault());
            Answer("executeNonQueryAsync", async command => await command.ExecuteNonQueryAsync());
        }

        private void Answer(string eventName, Func<MySqlCommand, Task<object>> answer)
        {
            // Arguments arrive in the order the wrappers send them: query, parameters, callback,
            // resource.
            EventHandlers[$"{API.GetCurrentResourceName()}:{eventName}"] += new Action<string, IDictionary<string, object>, CallbackDelegate, string>(async (query, parameters, cb, resource) =>
            {
                object result;
                try
                {
                    // Each event gets a new connection, closed by the using block after answer has
                    // finished.
                    using (var connection = new MySqlConnection(API.GetConvar("mysql_connection_string", "")))
                    {
                        await connection.OpenAsync();
                        var command = new MySqlCommand(query, connection);
                        // Each key becomes a parameter name as given, e.g. "@id" for a placeholder
                        // @id; with null the query runs with no bound parameters.
                        if (parameters != null)
                            foreach (var parameter in parameters) command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                        result = await answer(command);
                    }
                }
                catch (Exception e)
                {
                    // The exception object itself becomes the result; the wrappers detect it with
                    // an is-Exception check and fault their task.
                    result = e;
                }
                // Called outside the try, so an exception thrown by the callback is not turned
                // into a result.
                cb(result);
            });
        }

        // A query's rows (column-to-value maps), or the affected row count of another statement.
        private static async Task<object> Rows(MySqlCommand command)
        {
            using (var reader = await command.ExecuteReaderAsync())
            {
                // No columns means no result set, as for UPDATE or DELETE, so the affected-row
                // count is returned instead of rows.
                if (reader.FieldCount == 0) return reader.RecordsAffected;
                var rows = new List<object>();
                while (await reader.ReadAsync())
                {
                    var row = new Dictionary<string, object>();
                    // DBNull becomes null; when two columns share a name, as in SELECT a, a, the
                    // later value overwrites the earlier one in the map.
                    for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
                return rows;
            }
        }

      
        /// <summary>
        /// Every wrapper works the same way: the callback faults a TaskCompletionSource when it
        /// receives an Exception and completes it with the result otherwise, and then the matching
        /// event is raised. The Task&lt;object&gt; is returned as Task&lt;dynamic&gt;, so callers
        /// can use the result without casts.
        /// </summary>
        public static Task<dynamic> ExecuteAsync(string query, KeyValue parameters = null, string resource = null)
        {
            var tcs = new TaskCompletionSource<object>();

            CFXCallback cb = (result, _) => {
                if (result is Exception e)
                {
                    tcs.SetException(e);
                }
                else
                {
                    tcs.SetResult(result);
                }
            };

            TriggerEvent($"{API.GetCurrentResourceName()}:executeAsync", query, parameters, cb, resource);

            return tcs.Task;
        }

        /// <summary>
        /// Resolves to the new row's id as produced by the insertAsync handler.
        /// </summary>
        public static Task<dynamic> InsertAsync(string query, KeyValue parameters = null, string resource = null)
        {
            var tcs = new TaskCompletionSource<object>();

            CFXCallback cb = (result, _) => {
                if (result is Exception e)
                {
                    tcs.SetException(e);
                }
                else
                {
                    tcs.SetResult(result);
                }
            };

            TriggerEvent($"{API.GetCurrentResourceName()}:insertAsync", query, parameters, cb, resource);
            return tcs.Task;
        }

        public static Task<dynamic> FetchAllAsync(string query, KeyValue parameters = null, string resource = null)
        {
            var tcs = new TaskCompletionSource<object>();

            CFXCallback cb = (result, _) => {
                if (result is Exception e)
                {
                    tcs.SetException(e);
                }
                else
                {
                    tcs.SetResult(result);
                }
            };

            TriggerEvent($"{API.GetCurrentResourceName()}:fetchAllAsync", query, parameters, cb, resource);
            return tcs.Task;
        }

        public static Task<dynamic> FetchScalarAsync(string query, KeyValue parameters = null, string resource = null)
        {
            var tcs = new TaskCompletionSource<object>();

            CFXCallback cb = (result, _) => {
                if (result is Exception e)
                {
                    tcs.SetException(e);
                }
                else
                {
                    tcs.SetResult(result);
                }
            };

            TriggerEvent($"{API.GetCurrentResourceName()}:fetchScalarAsync", query, parameters, cb, resource);
            return tcs.Task;
        }

        public static Task<dynamic> FetchFirstAsync(string query, KeyValue parameters = null, string resource = null)
        {
            var tcs = new TaskCompletionSource<object>();

            CFXCallback cb = (result, _) => {
                if (result is Exception e)
                {
                    tcs.SetException(e);
                }
                else
                {
                    tcs.SetResult(result);
                }
            };

            TriggerEvent($"{API.GetCurrentResourceName()}:fetchFirstAsync", query, parameters, cb, resource);
            return tcs.Task;
        }

        /// <summary>
        /// Takes a plain Dictionary, the same type the KeyValue alias names.
        /// </summary>
        public static Task<dynamic> ExecuteNonQueryAsync(string query, Dictionary<string, object> parameters = null, string resource = null)
        {
            var tcs = new TaskCompletionSource<object>();

            CFXCallback cb = (result, _) => {
                if (result is Exception e)
                {
                    tcs.SetException(e);
                }
                else
                {
                    tcs.SetResult(result);
                }
            };

            TriggerEvent($"{API.GetCurrentResourceName()}:executeNonQueryAsync", query, parameters, cb, resource);
            return tcs.Task;
        }

        
    }
}
