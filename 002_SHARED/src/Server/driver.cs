using CitizenFX.Core;
using CitizenFX.Core.Native;
using TelleRen;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;

public delegate void CFXCallback(object result, string query = null);
namespace TelleRen.Server
{
    public class WSQL : BaseScript
    {
      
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
