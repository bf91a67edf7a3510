// Talks to the stand-in server (stubs/standin) that the test command starts as the proxy: each
// test loads its own data and can read back the URLs the library requested.
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QQFightClassLibrary.Tests
{
    internal static class StandIn
    {
        /// <summary>
        /// Replaces the stand-in's data with game answers (request key to body) and clears its
        /// request list.
        /// </summary>
        public static void Game(object game, object accounts = null, string updates = "")
        {
            var data = new JObject
            {
                ["game"] = JToken.FromObject(game),
                ["accounts"] = JToken.FromObject(accounts ?? new { }),
                ["updates"] = updates
            };
            Post("data", data.ToString());
            Post("reset", "");
        }

        public static List<string> Requests()
        {
            using (var client = new WebClient())
            {
                return JsonConvert.DeserializeObject<List<string>>(client.DownloadString("http://standin.control/requests"));
            }
        }

        private static void Post(string what, string body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.UploadString("http://standin.control/" + what, body);
            }
        }
    }
}
