// Stand-in for Unity's WWW and WWWForm: a real HTTP request, but the scheme and host of every URL
// are replaced by the setting GAME_SERVER_URL (default http://localhost:5080), so no request
// leaves this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>A GET request.</summary>
        public WWW(string url) : this(url, null)
        {
        }

        /// <summary>A POST of the form's fields; the answer is in once the object is made.</summary>
        public WWW(string url, WWWForm form)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://localhost:5080";
            Uri target = new Uri(new Uri(server), new Uri(url).PathAndQuery);
            text = string.Empty;
            try
            {
                HttpResponseMessage answer = form == null
                    ? client.GetAsync(target).GetAwaiter().GetResult()
                    : client.PostAsync(target, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
                text = Encoding.UTF8.GetString(answer.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
            }
            catch (Exception e)
            {
                Debug.Log("WWW " + target + ": " + e.GetBaseException().Message);
            }
        }

        /// <summary>The answer's body decoded as UTF-8; empty when the server could not be reached.</summary>
        public string text { get; private set; }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        /// <summary>Fields are sent in the order they were added, a name added twice twice.</summary>
        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
        }
    }
}
