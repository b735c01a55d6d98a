/*
 * Loads a live room's page over HTTP on a worker task and reads the first non-empty script
 * containing "props" as JSON. The whole script text has to be a JSON object for this to work. Any
 * error is thrown again and shows up as a faulted task.
 */
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Platforms.QQ.Live
{
    internal static class WebRequstHelper
    {
        internal static Task<JObject> GetWebData(string roomId)
        {

            return Task.Factory.StartNew(() =>
            {

                JObject result = new JObject();

                try
                {
                    using (HttpClient client = new HttpClient())
                    {

                        string url = $"http://live.qq.com/{roomId}";
                        // Blocking on .Result is done inside the StartNew task, which holds that
                        // worker thread until the page has loaded.
                        string html = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;

                        HtmlDocument doc = new HtmlDocument();
                        doc.LoadHtml(html);

                        var scriptNodes = doc.DocumentNode.SelectNodes("//script").Where(p => !string.IsNullOrEmpty(p.InnerHtml));

                        String rtmpHtml = scriptNodes.Where(p => p.InnerHtml.Contains("props")).Select(p => p.InnerHtml).FirstOrDefault();

                        result = JsonConvert.DeserializeObject<JObject>(rtmpHtml);
                    }

                    return result;

                }
                catch (System.Exception)
                {
                    throw;
                }

            });
        }

    }
}
