using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

namespace Welririx.Billing.Tests
{
    /// <summary>
    /// One browser session on a task's configuration page of the running site (SITE_PORT, 8085 by
    /// default): it opens the page and posts the boxes back with the page's hidden fields.
    /// </summary>
    public class TaskPage
    {
        private static readonly Random s_Random = new Random();
        private readonly HttpClient m_Client = new HttpClient(new HttpClientHandler() { CookieContainer = new CookieContainer() });
        private readonly string m_sUrl;

        public TaskPage(int p_iTaskKey)
        {
            this.m_sUrl = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SITE_PORT") ?? "8085")
                + "/TaskManager.aspx?task=" + p_iTaskKey;
        }

        public static int NewTaskKey()
        {
            lock (s_Random) { return s_Random.Next(1, int.MaxValue); }
        }

        public string Html { get; private set; }

        public TaskPage Open()
        {
            this.Html = this.m_Client.GetStringAsync(this.m_sUrl).Result;
            return this;
        }

        /// <summary>Posts the boxes (BillingCycle, Group, SubGroup, AccountClass, AccountArea) and a button.</summary>
        public TaskPage Post(string p_sButton, params string[] p_Boxes)
        {
            Dictionary<string, string> l_Form = Regex.Matches(this.Html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
            string[] l_Names = { "BillingCycle", "Group", "SubGroup", "AccountClass", "AccountArea" };
            for (int i = 0; i < p_Boxes.Length; i++)
                l_Form["AvgAnnualConsumptionRun$eb" + l_Names[i]] = p_Boxes[i];
            l_Form["btn" + p_sButton] = p_sButton;

            HttpResponseMessage l_Response = this.m_Client.PostAsync(this.m_sUrl, new FormUrlEncodedContent(l_Form)).Result;
            this.Html = l_Response.Content.ReadAsStringAsync().Result;
            return this;
        }

        /// <summary>The text of a box as the page shows it, "" for an empty one, null where there is none.</summary>
        public string Box(string p_sName)
        {
            Match l_Match = Regex.Match(this.Html, "<input type=\"text\"( value=\"([^\"]*)\")? name=\"[^\"]*\\$eb" + p_sName + "\"");
            return l_Match.Success ? HttpUtility.HtmlDecode(l_Match.Groups[2].Value) : null;
        }

        /// <summary>The decoded text of the page's element with that id (messages, condition, stored, afterClose).</summary>
        public string Section(string p_sId)
        {
            Match l_Match = Regex.Match(this.Html, "id=\"" + p_sId + "\">(.*?)</(ul|pre|p)>", RegexOptions.Singleline);
            return HttpUtility.HtmlDecode(l_Match.Groups[1].Value);
        }
    }
}
