/*
 * Turns a benchmark result into a JSON report and mails it as an attachment. Report calls
 * CreateReportJson, which fills a SubmitData with header, summary and detail Table objects. Each
 * table is a list of Row objects whose cells are stored as strings. The SubmitData is serialized
 * with Json.NET and the text goes to SendEMail, which sends it over SSL SMTP using
 * BenchMailSetting. Summary and detail walk the timers in key order and skip the first
 * skipMeasureNum reports of each before averaging.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;


public class BenchSpreadSheetReporter {
    private const string mailReportTo = "bench-report+bench@mail.example";

    public BenchSpreadSheetReporter() {
    }

    /// <summary>
    /// SendEMail prefixes the revision, so the subject reads "rev&lt;revision&gt; &lt;local
    /// time&gt;: Realize Bench"; the call blocks until the send completes or throws.
    /// </summary>
    public void Report(BenchResult result, string cfgTitle, BenchConfig cfg) {
        var txt = CreateReportJson(result, cfgTitle, cfg);
        string subject = DateTime.Now.ToString() + ": Realize Bench";
        SendEMail(mailReportTo, subject, txt);
    }

    static string CreateReportJson(BenchResult result, string cfgTitle, BenchConfig cfg) {
        // Tables are added header, summary, detail, and the JSON tables array keeps that order.
        var data = new SubmitData(GetRevision() + "/" + cfgTitle);
        var header = CreateHeaderTable(cfgTitle, cfg);
        var summary = CreateSummaryTable(result, cfg);
        var detail = CreateDetailTable(result, cfg);
        data.Add(header);
        data.Add(summary);
        data.Add(detail);
        // Json.NET writes the public fields, giving
        // {"name":...,"tables":[{"name":...,"body":[{"values":[...]}]}]}.
        return JsonConvert.SerializeObject(data);
    }

    static Table CreateHeaderTable(string cfgTitle, BenchConfig cfg) {
        // The cast throws InvalidCastException if measureSetting.data holds another type.
        BenchMeasureSettingsData setting = (BenchMeasureSettingsData)cfg.measureSetting.data;
        var tbl = new Table("basic information");
        tbl.AddRow("config name", cfgTitle);
        tbl.AddRow("bench date", DateTime.Now);
        tbl.AddRow("revision", GetRevision());
        tbl.AddRow("device model", UnityEngine.SystemInfo.deviceModel);
        tbl.AddRow("device name", UnityEngine.SystemInfo.deviceName);
        // The empty row separates the basic block from the single-cell "setting" heading row.
        tbl.NewRow();
        tbl.AddRow("setting");
        tbl.AddRow("topLeft", setting.topLeft);
        tbl.AddRow("bottomRight", setting.bottomRight);
        tbl.AddRow("zRowNum", setting.zRowNum);
        tbl.AddRow("xColNum", setting.xColNum);
        tbl.AddRow("measureFrameNum", setting.measureFrameNum);
        tbl.AddRow("measureCount", setting.measureCount);
        tbl.AddRow("skipMeasureNum", setting.skipMeasureNum);
        return tbl;
    }

    [Serializable]
    public class SubmitData {
        public string name;
        public List<Table> tables = new List<Table>();

        public SubmitData(string name) { this.name = name; }

        public void Add(Table tbl) { tables.Add(tbl); }
    }

    [Serializable]
    public class Table {
        public string name;
        public List<Row> body = new List<Row>();

        public Table(string name) {
            this.name = name;
            // The table's name is also its first row, so new Table("summary") starts with
            // [["summary"]] and body is never empty after construction.
            AddRow(name);
        }

        public void AddRow(params object[] vals) {
            body.Add(new Row(vals));
        }

        public void NewRow() {
            AddRow();
        }

        public void AddCells(params object[] vals) {
            // Cells always go onto the last row; this check only matters if body has been emptied.
            if (body.Count <= 0) AddRow();
            int idx = body.Count - 1;
            body[idx].AddCells(vals);
        }

        public void AddCellList(IEnumerable<object> vals) {
            AddCells(vals.ToArray<object>());
        }
    }

    [Serializable]
    public class Row {
        public string[] values;

        public Row() {
            this.values = new string[0];
        }

        public Row(params object[] values) {
            Set(values);
        }

        public void AddCells(params object[] vals) {
            // Existing strings pass through ToString unchanged, so appending 12f and 14f to ["t"]
            // gives ["t","12","14"].
            Set(values.Concat(vals));
        }

        public void AddCellList(IEnumerable<object> vals) {
            AddCells(vals.ToArray<object>());
        }

        void Set(IEnumerable<object> vals) {
            // A null value makes o.ToString() throw, and numbers and dates are formatted with the
            // current culture.
            this.values = vals.Select(o => o.ToString()).ToArray<string>();
        }
    }

    static Table CreateSummaryTable(BenchResult result, BenchConfig cfg) {
        var summaryTable = new Table("summary");
        BenchMeasureSettingsData setting = (BenchMeasureSettingsData)cfg.measureSetting.data;
        Dictionary<string, BenchTimer> rawData = result.GetTimerRawData();
        foreach (var pair in rawData.OrderBy(p => p.Key)) {
            string timerTitle = pair.Key;
            BenchTimer t = pair.Value;
            const BenchCategories ctg = BenchCategories.T9_Total;
            // Only T9_Total feeds the summary; e.g. totals 10, 12, 14 with skipMeasureNum 1 give
            // ds = [12, 14].
            var ds = t.reportList.Select(rpt => rpt.msecValues[ctg]).Skip(setting.skipMeasureNum).ToList();
            summaryTable.NewRow();
            // This fills the empty row just added as [title, average, "", values...], here [title,
            // "13", "", "12", "14"]; the blank cell separates the average from the raw values.
            summaryTable.AddCells(timerTitle, ds.Average(), string.Empty);
            summaryTable.AddCellList(ds.Select(v => (object)v));
        }
        return summaryTable;
    }

    static Table CreateDetailTable(BenchResult result, BenchConfig cfg) {
        var detailTable = new Table("detail");
        BenchMeasureSettingsData setting = (BenchMeasureSettingsData)cfg.measureSetting.data;
        BenchCategories[] ctgs = GetReportCategories();
        Dictionary<string, BenchTimer> rawData = result.GetTimerRawData();
        foreach (var pair in rawData.OrderBy(p => p.Key)) {
            string timerTitle = pair.Key;
            BenchTimer t = pair.Value;
            detailTable.NewRow();
            // Each timer gets an empty row, a title-only row, then one row per category in the
            // summary's layout.
            detailTable.AddRow(timerTitle);
            foreach (BenchCategories ctg in ctgs) {
                var ds = t.reportList.Select(rpt => rpt.msecValues[ctg]).Skip(setting.skipMeasureNum).ToList();
                detailTable.NewRow();
                detailTable.AddCells(ctg.ToString(), ds.Average(), string.Empty);
                detailTable.AddCellList(ds.Select(v => (object)v));
            }
        }
        return detailTable;
    }

    static BenchCategories[] GetReportCategories() {
        var ctgs = new BenchCategories[11];
        // Casts 0 through 10, so the detail lists eleven categories in numeric order; ToString
        // prints a value with no named member as its number.
        for (int i = 0; i < 11; i++) ctgs[i] = (BenchCategories)i;
        return ctgs;
    }

    // static funcs

    static void SendEMail(string sendTo, string subject, string attachJSON) {
        Debug.Log("BenchSpreadSheetReporter.SendEMail start");
        var gmailAcount = BenchMailSetting.account;
        var smtpSrv = BenchMailSetting.host;
        var mailBody = "Realize Bench Report\n";

        MailMessage mail = new MailMessage();
        SmtpClient client = new SmtpClient(smtpSrv);
        mail.From = new MailAddress(gmailAcount);
        mail.To.Add(sendTo);
        mail.Subject = GetRevision() + " " + subject;
        mail.Body = mailBody;

        // A null JSON string gives an empty attachment.
        var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(attachJSON ?? string.Empty));
        mail.Attachments.Add(new Attachment(stream, "data.json", "text/plain"));

        client.Port = BenchMailSetting.port;
        client.Credentials = new NetworkCredential(gmailAcount, BenchMailSetting.password);
        client.EnableSsl = true;
        // ServicePointManager is static, so this callback covers every later SSL connection in the
        // process; it accepts a certificate only when SslPolicyErrors is None.
        ServicePointManager.ServerCertificateValidationCallback = ServerCertificateValidationCallback;
        // An exception here propagates to Report and skips the finished log line.
        client.Send(mail);
        Debug.Log("BenchSpreadSheetReporter.SendEMail finished");
    }

    string BenchMailBody() {
        return "Realize Bench Report\n" + DateTime.Now;
    }

    static bool ServerCertificateValidationCallback(
        object sender,
        X509Certificate certificate,
        X509Chain chain,
        SslPolicyErrors sslPolicyErrors) {
        return sslPolicyErrors == SslPolicyErrors.None;
    }

    static string GetRevision() {
        return "rev" + Svn.GetRevision();
    }
}
