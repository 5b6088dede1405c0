/*
 * Runs a desktop test form that calls a remote work order and service request API and also runs a
 * few direct database and XML checks. Calls to the address in txtURL go through PerformGet,
 * PerformPost or PerformGetDirect, which join an endpoint path onto that base and parse the JSON
 * reply. Most handlers then clear lstView, rebuild its columns with AddHeader and add one row per
 * result. The token from btnGetToken_Click is kept in txtToken and appended to later query
 * strings; frmMain_FormClosing saves it to Settings with the other connection fields and
 * frmMain_Load restores them. Several buttons read ids or codes from the rows selected in lstView,
 * so one list must be filled before the next call: statuses before a search, and search results
 * before fetching full records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections.Specialized;
using NorleRio;
using System.Xml;
 
namespace CityWorksTest
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Log object handed to each SqlStmt that the database handlers create, by assigning it to
        /// stmt.Mess before the first query.
        /// </summary>
        public MessLog mess = new MessLog("CityWorksTest.log");
        /// <summary>
        /// Folder under the machine-wide CommonApplicationData directory: Environment.GetFolderPath
        /// supplies the root and Path.Combine adds the fixed subfolder. frmMain_Load creates
        /// Settings.DEFAULT_DATAPATH rather than this field.
        /// </summary>
        public static string DEFAULT_DATAPATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NorleRio\\CityWorksTest");
       public frmMain()
        {
            // Creates and lays out every control and wires the event handlers, so no control field
            // may be used before this call.
            InitializeComponent();
        }
 
        public static string FixUri(string uri)
        {
            String tmp = uri.TrimEnd();
            if (!tmp.EndsWith("/"))
                tmp = tmp + "/";
            return tmp;
        }

        /// <summary>
        /// Writes a flat JSON object from name/value pairs by hand. Only string, int, double and
        /// Int64 values are written after the colon, and strings go through JsonConvert.ToString,
        /// which adds the quotes and the escapes. For RequestId=42 and Details=pothole the result
        /// is {"RequestId":42,"Details":"pothole"}, and an empty list gives {}.
        /// </summary>
        public static String BuildJSON(List<CityWorksAPI.Models.NameValue> list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var nv in list)
            {
                // The braces are added only after the loop, so an empty builder here means this is
                // the first pair and it needs no leading comma.
                if (sb.Length > 0) sb.Append(",");
                sb.Append("\"");
                sb.Append(nv.Name);
                sb.Append("\":");
                if (nv.Value is string)
                    sb.Append(Newtonsoft.Json.JsonConvert.ToString((string)nv.Value));
                else if (nv.Value is int)
                    sb.Append(((int)nv.Value));
                else if (nv.Value is double)
                    sb.Append(((double)nv.Value));
                else if (nv.Value is Int64)
                    sb.Append(((Int64)nv.Value));
            }
            sb.Insert(0, "{");
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Wraps one name and one value in single quotes without escaping either. The callers in
        /// this form pass only the digits of a parsed int as the value.
        /// </summary>
        public static String SimpleJSON(string fieldName, string value)
        {
          //  {'RequestId':'100499'}
            return "{'" + fieldName + "':'" + value + "'}";
        }

        /// <summary>
        /// Appends a column to lstView; the designer sets View to Details, the mode in which
        /// columns are shown. Callers must add headers in the same order as the subitems they later
        /// put in each row, or values land under the wrong titles.
        /// </summary>
        private void AddHeader(String name, int width)
        {
            ColumnHeader ch = new ColumnHeader() { Text = name, Width = width };
            lstView.Columns.Add(ch);
        }

        /// <summary>
        /// Uses the default column width of 100 pixels.
        /// </summary>
        private void AddHeader(String name)
        {
            AddHeader(name, 100);
        }

        /// <summary>
        /// Shorthand for a GET without the debug dump of the reply.
        /// </summary>
        public CityWorksAPI.Models.APIResponse PerformGet(string method)
        {
            return PerformGet(method, false);
        }

        /// <summary>
        /// Sends a GET to the txtURL base plus method and unwraps the reply envelope. Status and
        /// Message are read from the top-level JSON object, and Value is copied only when Status is
        /// 0, so callers must check Status before they touch Value. Any exception is shown in a
        /// message box and turned into Status -2 with the exception text as Message. This covers a
        /// body that is not JSON and a reply with no Status key, for which the JObject indexer
        /// returns null.
        /// </summary>
        public CityWorksAPI.Models.APIResponse PerformGet(string method, bool showResult)
        {
            var response = new CityWorksAPI.Models.APIResponse();
            response.Status = -1;
            response.Message = String.Empty;
            try
            {
                // txtURL is read on every call, so an edited address takes effect on the next
                // request.
                Uri baseUri = new Uri(FixUri(txtURL.Text));
                Uri requestUri = new Uri(baseUri, method);

                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(requestUri);
                using (WebResponse res = req.GetResponse())
                using (Stream dataStream = res.GetResponseStream())
                {
                    string json = new StreamReader(dataStream).ReadToEnd();
                    // With showResult set, the raw body is shown and also written over
                    // c:\temp\error.html. If that folder is missing, the write throws and the call
                    // reports Status -2 even though the server answered.
                    if (showResult)
                    {
                        MessageBox.Show("Json: " + json);
                        using (StreamWriter writer = new StreamWriter(@"c:\temp\error.html"))
                        {
                            writer.WriteLine(json);
                        }
                    }
                    var jObject = Newtonsoft.Json.Linq.JObject.Parse(json);

                    response.Status = jObject["Status"].ToObject<int>();
                    response.Message = jObject["Message"].ToObject<String>();
                    if (response.Status == 0)
                    {
                        response.Value = jObject["Value"];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                response.Status = -2;
                response.Message = ex.Message;
            }
            return response;
        }


        /// <summary>
        /// Unwraps the reply the same way as PerformGet, but sends the parameters as a form-encoded
        /// POST body through WebClient.UploadValues and decodes the returned bytes as UTF-8.
        /// </summary>
        public CityWorksAPI.Models.APIResponse PerformPost(string method, NameValueCollection parameters, bool showResult)
        {
            var response = new CityWorksAPI.Models.APIResponse();
            response.Status = -1;
            response.Message = String.Empty;
            try
            {
                Uri baseUri = new Uri(FixUri(txtURL.Text));
                Uri requestUri = new Uri(baseUri, method);

                WebClient webClient = new WebClient();
                byte[] arrRes = webClient.UploadValues(requestUri, "POST", parameters);

                // Decode and display the response.     
                string json = System.Text.Encoding.UTF8.GetString(arrRes);
                if (showResult)
                {
                    MessageBox.Show("Json: " + json);
                    using (StreamWriter writer = new StreamWriter(@"c:\temp\error.html"))
                    {
                        writer.WriteLine(json);
                    }
                }
                var jObject = Newtonsoft.Json.Linq.JObject.Parse(json);

                response.Status = jObject["Status"].ToObject<int>();
                response.Message = jObject["Message"].ToObject<String>();
                if (response.Status == 0)
                {
                    response.Value = jObject["Value"];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                response.Status = -2;
                response.Message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Queries a fixed map host instead of txtURL and deserializes the whole body into type,
        /// with no Status envelope. It shows any error and returns null, so callers check for null
        /// before they use the cast result.
        /// </summary>
        public Object PerformLocationGet(string method, Type type, bool showResult)
        {
            Object retval = null;
            try
            {
                Uri baseUri = new Uri(FixUri("https://maps.example"));
                Uri requestUri = new Uri(baseUri, method);

                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(requestUri);
                using (WebResponse res = req.GetResponse())
                using (Stream dataStream = res.GetResponseStream())
                {
                    string json = new StreamReader(dataStream).ReadToEnd();
                    if (showResult)
                    {
                        MessageBox.Show(json);
                    }
                    retval = Newtonsoft.Json.JsonConvert.DeserializeObject(json, type);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return retval;
        }

        /// <summary>
        /// Works like PerformGet but skips the envelope step: the whole body is deserialized into
        /// type, so that type must declare Status and Value itself, as ValueList does for the
        /// search handlers. Errors are shown and give null.
        /// </summary>
        private object PerformGetDirect(Type type, string method)
        {
            Object retval = null;
            try
            {
                Uri baseUri = new Uri(FixUri(txtURL.Text));
                Uri requestUri = new Uri(baseUri, method);

                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(requestUri);
                using (WebResponse res = req.GetResponse())
                using (Stream dataStream = res.GetResponseStream())
                {
                    string json = new StreamReader(dataStream).ReadToEnd();
                    retval = Newtonsoft.Json.JsonConvert.DeserializeObject(json, type);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return retval;
        }
        /// <summary>
        /// Logs in and stores the token. The button is turned off only while the request runs, and
        /// the catch makes sure that it is turned back on.
        /// </summary>
        private void btnGetToken_Click(object sender, EventArgs e)
        {
            btnGetToken.Enabled = false;
            try
            {
                var auth = new CityWorksAPI.Models.Authentication();
                auth.LoginName = txtUserName.Text;
                auth.Password = txtPassword.Text;
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(auth);
                // The login is sent as serialized, URL-encoded JSON in the data query parameter of a GET.
                string method = string.Format("Authentication/Authenticate?data={0}", Uri.EscapeDataString(json));
                var response = PerformGet(method);
                if (response.Status == 0)
                {
                    // On success Value holds the token object. Its Token string is what later
                    // calls send as the token query parameter, and Expires is shown in dtpExpiry;
                    // nothing in this form compares the expiry with the current time.
                    var token = response.Value.ToObject<CityWorksAPI.Models.AuthToken>();
                    txtToken.Text = token.Token;
                    dtpExpiry.Value = token.Expires;
                }
                else
                {
                    // Shows the status and the message. On Status -2 PerformGet has already shown
                    // the same text once.
                    MessageBox.Show(String.Format("Status: {0} Message: {1}", response.Status, response.Message));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            btnGetToken.Enabled = true;
        }

        /// <summary>
        /// Restores the connection fields saved by frmMain_FormClosing, overwriting the designer
        /// defaults. SelectedIndex 0 selects Central, the first of the four preset items, so the
        /// drop-down does not start empty.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            cboWOSearch.SelectedIndex = 0;
            // CreateDirectory does nothing when the folder already exists, so it runs on every
            // start without error.
            Directory.CreateDirectory(Settings.DEFAULT_DATAPATH);
            txtURL.Text = Settings.Default.URL;
            txtUserName.Text = Settings.Default.UserName;
            txtPassword.Text = Settings.Default.Password;
            txtToken.Text = Settings.Default.Token;
            dtpExpiry.Value = Settings.Default.Expiry;
        }

        /// <summary>
        /// Writes the current fields back so the next Load restores them; without the Save call at
        /// the end, the changes would last only for this run.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.URL = txtURL.Text;
            Settings.Default.Token = txtToken.Text;
            Settings.Default.Expiry = dtpExpiry.Value;
            Settings.Default.UserName = txtUserName.Text;
            Settings.Default.Password = txtPassword.Text;
            Settings.Default.Save();
        }

        /// <summary>
        /// Lists work order status codes in two columns. Code is the first column, so the Text of
        /// each row is the code itself.
        /// </summary>
        private void btnGetWOStatuses_Click(object sender, EventArgs e)
        {
            btnGetWOStatuses.Enabled = false;
            try
            {
                // Every API path in this form starts with AMS/ and carries the txtToken text as a
                // query parameter; an empty or expired token goes to the server as is, and the
                // reply's Status reflects the result.
                string method = string.Format("AMS/WorkOrder/Statuses?&token={0}", txtToken.Text);
                var response = PerformGet(method);
                if (response.Status == 0)
                {
                    // Items and Columns are both cleared before new headers go in, because every
                    // handler reuses lstView with its own set of columns.
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    AddHeader("Code");
                    AddHeader("CodeType");

                    var statuses = response.Value.ToObject<Models.CodeStatus[]>();
                    foreach (var stat in statuses)
                    {
                        var lvItem = new ListViewItem(stat.Code);
                        lvItem.SubItems.Add(stat.CodeType);
                        lstView.Items.Add(lvItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnGetWOStatuses.Enabled = true;
            }
        }

        /// <summary>
        /// Searches for work orders with template id 1945 and status OPEN, both fixed in code. The
        /// reply's Value is a list of work order id strings, shown one per row so that they can be
        /// selected for Get WO.
        /// </summary>
        private void btnOpenWO_Click(object sender, EventArgs e)
        {
            btnOpenWO.Enabled = false;
            try
            {
                var wos = new CityWorksAPI.Models.WOTemplateIdList();
               wos.WOTemplateIds.Add("1945");
               wos.Status.Add("OPEN");

                string json = Newtonsoft.Json.JsonConvert.SerializeObject(wos);
                string method = string.Format("AMS/WorkOrder/Search?&data={0}&token={1}", json , txtToken.Text);
                CityWorksAPI.Models.ValueList response = (CityWorksAPI.Models.ValueList) PerformGetDirect(typeof(CityWorksAPI.Models.ValueList), method);
                // PerformGetDirect returns null on failure, so the null test must come before
                // Status is read.
                if (response != null && response.Status == 0)
                {
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    AddHeader("WorkOrder");
                    foreach (string stat in response.Value)
                    {
                        var lvItem = new ListViewItem(stat);
                        lstView.Items.Add(lvItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnOpenWO.Enabled = true;
            }
        }

        /// <summary>
        /// Fetches full records for the work orders selected in lstView. A row's Text is a work
        /// order id only when Search WO's last filled the list; rows from another view send
        /// whatever their first column holds.
        /// </summary>
        private void btnGetWO_Click_1(object sender, EventArgs e)
        {
            if (lstView.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("Please select a WO below");
                return;
            }
            btnGetWO.Enabled = false;
            try
            {
                var wos = new CityWorksAPI.Models.WorkOrderIdList();
                foreach (ListViewItem item in lstView.SelectedItems)
                {
                    wos.WorkOrderIds.Add(item.Text);
                }
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(wos);
                string method = string.Format("AMS/WorkOrder/ByIds?&data={0}&token={1}", json, txtToken.Text);
                // showResult is true here, so the raw reply is shown and written to
                // c:\temp\error.html before it is parsed.
                var response = PerformGet(method, true);
                if (response.Status == 0)
                {
                    // Fifteen headers match the fifteen cells in each row: the item text plus
                    // fourteen subitems, in the same order.
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    AddHeader("WorkOrderId");
                    AddHeader("DomainId");
                    AddHeader("WOCategory");
                    AddHeader("WOTemplateId");
                    AddHeader("AssetGroup");
                    AddHeader("ApplyToEntity");
                    AddHeader("AcctNum");
                    AddHeader("Description");
                    AddHeader("UnitsAcc");
                    AddHeader("WOXCoord");
                    AddHeader("WOYCoord");
                    AddHeader("InitiatedBy");
                    AddHeader("ProjStartDate");
                    AddHeader("District");
                    AddHeader("FinishDate");

                    var workOrders = response.Value.ToObject<CityWorksAPI.Models.WorkOrder[]>();
                    foreach (var wo in workOrders)
                    {
                        var lvItem = new ListViewItem(wo.WorkOrderId);
                        lvItem.SubItems.Add(wo.DomainId.ToString());
                        lvItem.SubItems.Add(wo.WOCategory);
                        lvItem.SubItems.Add(wo.WOTemplateId);
                        lvItem.SubItems.Add(wo.AssetGroup);
                        lvItem.SubItems.Add(wo.ApplyToEntity);
                        lvItem.SubItems.Add(wo.AcctNum);
                        lvItem.SubItems.Add(wo.Description);
                        lvItem.SubItems.Add(wo.UnitsAccomplished.ToString());
                        lvItem.SubItems.Add(wo.WOXCoordinate.ToString());
                        lvItem.SubItems.Add(wo.WOYCoordinate.ToString());
                        lvItem.SubItems.Add(wo.InitiatedBy);
                        lvItem.SubItems.Add(wo.ProjStartDate.ToString());
                        lvItem.SubItems.Add(wo.District);
                        // The finish date is cut to its date part as yyyy-MM-dd, while
                        // ProjStartDate uses its default ToString().
                        lvItem.SubItems.Add(wo.ActualFinishDate.ToString("yyyy-MM-dd"));
                        lstView.Items.Add(lvItem);
                    }
                }
                else
                {
                    MessageBox.Show(response.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnGetWO.Enabled = true;
            }
        }

        /// <summary>
        /// Lists service request status codes with an IsActive column. Selecting some of these rows
        /// is what btnSRSearch_Click expects.
        /// </summary>
        private void btnGetServiceStatuses_Click(object sender, EventArgs e)
        {
            btnGetServiceStatuses.Enabled = false;
            try
            {
                string method = string.Format("AMS/ServiceRequest/Statuses?&token={0}", txtToken.Text);
                var response = PerformGet(method);
                if (response.Status == 0)
                {
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    AddHeader("Code");
                    AddHeader("CodeType");
                    AddHeader("IsActive");

                    var statuses = response.Value.ToObject<Models.CodeStatus[]>();
                    foreach (var stat in statuses)
                    {
                        var lvItem = new ListViewItem(stat.Code);
                        lvItem.SubItems.Add(stat.CodeType);
                        lvItem.SubItems.Add(stat.IsActive.ToString());
                        lstView.Items.Add(lvItem);
                    }
                }
                else
                {
                    MessageBox.Show(response.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnGetServiceStatuses.Enabled = true;
            }
        }

        /// <summary>
        /// Adds one service request as a row whose eleven cells follow the column order that
        /// SRHeaders sets, so the two methods must change together.
        /// </summary>
        private void AddSR(CityWorksAPI.Models.ServiceRequest sr)
        {
            var lvItem = new ListViewItem(sr.RequestId.ToString());
            lvItem.SubItems.Add(sr.DomainId.ToString());
            lvItem.SubItems.Add(sr.ProblemCode);
            lvItem.SubItems.Add(sr.Details);
            lvItem.SubItems.Add(sr.ReqCategory);
            lvItem.SubItems.Add(sr.Description);
            lvItem.SubItems.Add(sr.SRX.ToString());
            lvItem.SubItems.Add(sr.SRY.ToString());
            lvItem.SubItems.Add(sr.ProbDistrict);
            lvItem.SubItems.Add(sr.WorkOrderId);
            lvItem.SubItems.Add(sr.WONeeded.ToString());
            lstView.Items.Add(lvItem);
        }

        /// <summary>
        /// Resets lstView to the eleven service request columns. SRX, SRY and ProbDistrict are 50
        /// pixels wide and the rest are 100.
        /// </summary>
        private void SRHeaders()
        {
            lstView.Items.Clear();
            lstView.Columns.Clear();
            AddHeader("RequestId");
            AddHeader("DomainId");
            AddHeader("ProblemCode");
            AddHeader("Details");
            AddHeader("ReqCategory");
            AddHeader("Description");
            AddHeader("SRX", 50);
            AddHeader("SRY", 50);
            AddHeader("ProbDistrict", 50);
            AddHeader("WO Id");
            AddHeader("WO Needed");
        }

        /// <summary>
        /// Works in two modes. A positive number in txtProblemSID fetches that one request by id;
        /// otherwise the request ids of the selected rows are sent together. A failed parse leaves
        /// outVal at 0, which stops here when no row is selected.
        /// </summary>
        private void btnGetSR_Click(object sender, EventArgs e)
        {
            int outVal = 0;
            int.TryParse(txtProblemSID.Text, out outVal);

            if (outVal == 0 && lstView.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("Please select a ServiceRequest Id below or enter a temp id in the textbox");
                return;
            }
            btnGetSR.Enabled = false;
            try
            {
                
               // A negative number passes the guard above but takes the selection branch below.
               if (outVal > 0)
               {
                   // For 42 the data parameter is {'RequestId':'42'}. This branch reads the reply
                   // as a single ServiceRequest, while the ByIds branch reads an array.
                   string json = SimpleJSON("RequestId", outVal.ToString());
                   string method = string.Format("AMS/ServiceRequest/byid?&data={0}&token={1}", json, txtToken.Text);
                    var response = PerformGet(method);
                    if (response.Status == 0)
                    {
                        SRHeaders();
                        var sr = response.Value.ToObject<CityWorksAPI.Models.ServiceRequest>();
                        AddSR(sr);
                    }
                    else
                    {
                        MessageBox.Show(response.Message);
                    }
               }
                else
               {
                // Each selected row's Text is taken as a request id, which holds when SR Search or
                // an earlier Get SR last filled the list.
                var wos = new CityWorksAPI.Models.RequestIdList();
                foreach (ListViewItem item in lstView.SelectedItems)
                {
                    wos.RequestIds.Add(item.Text);
                }
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(wos);
                string method = string.Format("AMS/ServiceRequest/ByIds?&data={0}&token={1}", json, txtToken.Text);
                var response = PerformGet(method);
                if (response.Status == 0)
                {
                        SRHeaders();
                        var servReqs = response.Value.ToObject<CityWorksAPI.Models.ServiceRequest[]>();
                        foreach (var sr in servReqs)
                        {
                            AddSR(sr);
                        }
                    }
                    else
                    {
                        MessageBox.Show(response.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnGetSR.Enabled = true;
            }
        }

        /// <summary>
        /// Searches service requests by the status codes in the selected rows, so Get SR Statuses
        /// must fill the list first. The Text of any selected row is sent as a status, whatever
        /// view that row came from.
        /// </summary>
        private void btnSRSearch_Click(object sender, EventArgs e)
        {
            if (lstView.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("Please select a service request status");
                return;
            }
            btnSRSearch.Enabled = false;
            try
            {
                var statuses = new CityWorksAPI.Models.StatusArrayList();
                foreach (ListViewItem item in lstView.SelectedItems)
                {
                    statuses.Status.Add(item.Text);
                }

                string json = Newtonsoft.Json.JsonConvert.SerializeObject(statuses);
                string method = string.Format("AMS/ServiceRequest/Search?&data={0}&token={1}", json, txtToken.Text);
                CityWorksAPI.Models.ValueList response = (CityWorksAPI.Models.ValueList)PerformGetDirect(typeof(CityWorksAPI.Models.ValueList), method);
                if (response != null && response.Status == 0)
                {
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    // The result is one 130-pixel column of id strings, ready to be selected for
                    // Get SR.
                    AddHeader("ServiceRequest Id", 130);

                    foreach (string srr in response.Value)
                    {
                        var lvItem = new ListViewItem(srr);
                        lstView.Items.Add(lvItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnSRSearch.Enabled = true;
            }
        }

        private void btnGetWOByTempId_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Paint handler wired by the designer; it draws nothing extra.
        /// </summary>
        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Creates a service request for the problem SID typed in txtProblemSID. Input that is not
        /// a number, or is zero or negative, is rejected before any request is sent.
        /// </summary>
        private void btnNewSR_Click(object sender, EventArgs e)
        {
            int outVal = 0;
            int.TryParse(txtProblemSID.Text, out outVal);
            if (outVal <= 0)
            {
                MessageBox.Show("Please enter a numeric problem SID in the text box");
                return;
            }
            btnNewSR.Enabled = false;
            try
            {
                string json = SimpleJSON("ProblemSid", outVal.ToString());
                string method = string.Format("AMS/ServiceRequest/create?&data={0}&token={1}", json, txtToken.Text);
                var response = PerformGet(method, true);
                if (response.Status == 0)
                {
                    // Builds the same eleven columns and cells as SRHeaders and AddSR, written out
                    // inline, so all three must change together when a column changes.
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    AddHeader("RequestId");
                    AddHeader("DomainId");
                    AddHeader("ProblemCode");
                    AddHeader("Details");
                    AddHeader("ReqCategory");
                    AddHeader("Description");
                    AddHeader("SRX", 50);
                    AddHeader("SRY", 50);
                    AddHeader("ProbDistrict", 50);
                    AddHeader("WO Id");
                    AddHeader("WO Needed");

                    var sr = response.Value.ToObject<CityWorksAPI.Models.ServiceRequest>();
                    var lvItem = new ListViewItem(sr.RequestId.ToString());
                    lvItem.SubItems.Add(sr.DomainId.ToString());
                    lvItem.SubItems.Add(sr.ProblemCode);
                    lvItem.SubItems.Add(sr.Details);
                    lvItem.SubItems.Add(sr.ReqCategory);
                    lvItem.SubItems.Add(sr.Description);
                    lvItem.SubItems.Add(sr.SRX.ToString());
                    lvItem.SubItems.Add(sr.SRY.ToString());
                    lvItem.SubItems.Add(sr.ProbDistrict);
                    lvItem.SubItems.Add(sr.WorkOrderId);
                    lvItem.SubItems.Add(sr.WONeeded.ToString());
                    lstView.Items.Add(lvItem);

                }
                else
                {
                    MessageBox.Show(response.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnNewSR.Enabled = true;
            }
        }

        /// <summary>
        /// Updates a request: txtProblemSID supplies the RequestId, txtTempId the Details text and
        /// textBox1 the ProbLocation. textBox1 may be empty, and it may still hold the feed text
        /// left there by IxsaTra Test.
        /// </summary>
        private void btnUpdateSR_Click(object sender, EventArgs e)
        {
            int outVal = 0;
            int.TryParse(txtProblemSID.Text, out outVal);
            if (outVal <= 0)
            {
                MessageBox.Show("Please enter a problem SID to update in the text box");
                return;
            }
            if (txtTempId.Text.Length <= 0)
            {
                MessageBox.Show("Please enter a description in the tempId text box");
                return;
            }
            btnUpdateSR.Enabled = false;
            try
            {
                var json = new List<CityWorksAPI.Models.NameValue>();
                // outVal is boxed as an int, so BuildJSON writes it as a bare number, while the
                // two text boxes go in as JSON strings.
                json.Add(new CityWorksAPI.Models.NameValue("RequestId", outVal));
                json.Add(new CityWorksAPI.Models.NameValue("Details", txtTempId.Text));
                json.Add(new CityWorksAPI.Models.NameValue("ProbLocation", textBox1.Text));

                string ps = BuildJSON(json);
                // This data parameter is escaped with Uri.EscapeDataString: for example
                // {"RequestId":42,"Details":"x"} becomes
                // %7B%22RequestId%22%3A42%2C%22Details%22%3A%22x%22%7D.
                string method = string.Format("AMS/ServiceRequest/update?&data={0}&token={1}", Uri.EscapeDataString(ps), txtToken.Text);
                var response = PerformGet(method);
                if (response.Status == 0)
                {
                    // Shows the returned request under the eleven service request columns.
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    AddHeader("RequestId");
                    AddHeader("DomainId");
                    AddHeader("ProblemCode");
                    AddHeader("Details");
                    AddHeader("ReqCategory");
                    AddHeader("Description");
                    AddHeader("SRX", 50);
                    AddHeader("SRY", 50);
                    AddHeader("ProbDistrict", 50);
                    AddHeader("WO Id");
                    AddHeader("WO Needed");

                    var sr = response.Value.ToObject<CityWorksAPI.Models.ServiceRequest>();
                    var lvItem = new ListViewItem(sr.RequestId.ToString());
                    lvItem.SubItems.Add(sr.DomainId.ToString());
                    lvItem.SubItems.Add(sr.ProblemCode);
                    lvItem.SubItems.Add(sr.Details);
                    lvItem.SubItems.Add(sr.ReqCategory);
                    lvItem.SubItems.Add(sr.Description);
                    lvItem.SubItems.Add(sr.SRX.ToString());
                    lvItem.SubItems.Add(sr.SRY.ToString());
                    lvItem.SubItems.Add(sr.ProbDistrict);
                    lvItem.SubItems.Add(sr.WorkOrderId);
                    lvItem.SubItems.Add(sr.WONeeded.ToString());
                    lstView.Items.Add(lvItem);

                }
                else
                {
                    MessageBox.Show(response.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnUpdateSR.Enabled = true;
            }
        }

        /// <summary>
        /// Inserts a REQUESTID and RCAID pair into CWRCA.CW_RCA through the statement the caller
        /// passes in; the caller owns stmt and closes it. RCAID is handed to SqlHelper as a string
        /// and REQUESTID as an int.
        /// </summary>
        private void SaveOracleDeficiencyId(SqlStmt stmt, int srId, int defId)
        {
            SqlHelper sq = new SqlHelper(SqlHelper.dbType.Oracle);
            sq.Add("REQUESTID", srId);
            sq.Add("RCAID", defId.ToString());
            stmt.DoSQLFormat(sq.BuildInsert("INSERT INTO CWRCA.CW_RCA"));
        }

        /// <summary>
        /// Returns RCAID from CWRCA.CW_RCA when the select for this request reports a row, and
        /// otherwise falls back to the OtherSystemId of the request itself.
        /// </summary>
        private string GetOracleDeficiencyId(SqlStmt stmt, CityWorksAPI.Models.ServiceRequest s)
        {
            if (stmt.DoSQLFormat("SELECT RCAID FROM CWRCA.CW_RCA WHERE REQUESTID = {0}",s.RequestId))
            {
                return stmt.fetch("RCAID");
            }
            return s.OtherSystemId;
        }

        /// <summary>
        /// Fetches work orders for a fixed pmnum and report date from a REST service and returns
        /// the raw body. It has no try block, so any network or HTTP error reaches the caller.
        /// </summary>
        private string IxsaTraTest()
        {
            string retval = String.Empty;
            Uri baseUri = new Uri("http://wams.example/maxrest/rest/mbo/");
            Uri requestUri = new Uri(baseUri, "workorder?pmnum=PM5744&reportdate=17-SEP-18");

            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(requestUri);
            string userpass = "<username>:<password>";
            // Builds HTTP Basic authentication: the user:password pair is turned into ASCII bytes,
            // then Base64, and sent after the word Basic in the Authorization header.
            byte[] data = System.Text.Encoding.ASCII.GetBytes(userpass);
            string base64 = System.Convert.ToBase64String(data);
            req.Headers.Add("Authorization", "Basic " + base64);
            req.Method = "Get";

            using (WebResponse res = req.GetResponse())
            using (Stream dataStream = res.GetResponseStream())
            {
                retval = new StreamReader(dataStream).ReadToEnd();
            }
            return retval;
        }
        /// <summary>
        /// Stamps a fixed range of RequestAttachment rows with the database time, then reads them
        /// back into lstView.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            button1.Enabled = false;
            SqlStmt stmt = new SqlStmt("MainConn");
            stmt.Mess = mess;
            try
            {
                // Headers are appended without clearing Items or Columns, so these three columns
                // follow whatever the list already shows.
                AddHeader("RequestId");
                AddHeader("DateTime");
                AddHeader("Id");
                // The UPDATE runs first so that the SELECT returns the new DateTimeAttached
                // values; the range covers seven ids, from 155617 to 155623.
                stmt.DoSQLFormat("UPDATE AZTECA.RequestAttachment SET DateTimeAttached = SYSDATE WHERE id >= 155617 and id <= 155623");
                var found = stmt.DoSQLFormat("SELECT * FROM AZTECA.RequestAttachment WHERE id >= 155617 and id <= 155623");
                // Caps the rows read. The check comes after the add, so at most twelve rows are
                // listed: the twelfth pass sees 11 > 10 and breaks.
                int deadman = 0;
                // found starts as the result of the query call and is then replaced by each
                // dbSkip; the loop reads the current row's columns while it is true.
                while (found)
                {
                    var lvitem = new ListViewItem(stmt.fetch("RequestId"));
                    lvitem.SubItems.Add(stmt.dtfetch("DateTimeAttached").ToString());
                    lvitem.SubItems.Add(stmt.fetch("id"));
                    lstView.Items.Add(lvitem);
                    found = stmt.dbSkip();
                    if (deadman++ > 10)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Close sits in finally, so the statement is closed whether the queries succeed or
                // throw.
                stmt.Close();
                button1.Enabled = true;
            }
        }

        /// <summary>
        /// Opens frmWebAPI as a modal dialog and passes it this form through fmain, which reaches
        /// the public text boxes and Perform methods. The using block disposes the dialog after
        /// ShowDialog returns.
        /// </summary>
        private void btnWebAPI_Click(object sender, EventArgs e)
        {
            using (frmWebAPI frm = new frmWebAPI())
            {
                frm.fmain = this;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Expects txtTempId to hold latitude,longitude, for example 45.5,-73.6. The values go
        /// through utm.FromLatLong, whose outputs are bound to y, x and lat in that order, and the
        /// query then sends x before y as location=x,y.
        /// </summary>
        private void btnGeoLocation_Click(object sender, EventArgs e)
        {
            btnGeoLocation.Enabled = false;
            try
            {
                string lat;
                double x, y;
                // Text without a comma makes xy[1] throw, and double.Parse throws on anything that
                // is not a number; the catch shows either message.
                string[] xy = txtTempId.Text.Split(',');
                double latitude = double.Parse(xy[0]);
                double longitude = double.Parse(xy[1]);
                utm.FromLatLong(latitude, longitude, out y, out x, out lat);

                string method = string.Format("arcgis/rest/services/RegionLocators/RegionCombined/GeocodeServer/reverseGeocode?f=json&location={0},{1}", x, y);
                geoLoc loc = (geoLoc)PerformLocationGet(method, typeof(geoLoc), true);
                if (loc != null)
                {
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    // Four headers are added, but each row fills only Street and PostalCode, so X
                    // and Y stay blank.
                    AddHeader("Street");
                    AddHeader("PostalCode");
                    AddHeader("X");
                    AddHeader("Y");

                    var lvItem = new ListViewItem(loc.address.Street);
                    lvItem.SubItems.Add(loc.address.PostalCode);
                    lstView.Items.Add(lvItem);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            btnGeoLocation.Enabled = true;
        }

        /// <summary>
        /// Builds a cache that holds one Basic credential for the given address; a request uses it
        /// for any URL under that prefix.
        /// </summary>
        private System.Net.CredentialCache GetCredential(string url)
        {
            System.Net.CredentialCache myCache = new System.Net.CredentialCache();
            myCache.Add(
                new Uri(url),
                "Basic",
                new System.Net.NetworkCredential("<username>", "<password>")
            );
            return myCache;
        }

        /// <summary>
        /// Downloads an XML work order feed with a four-minute timeout (240000 ms), saves it to a
        /// file and shows it in textBox1.
        /// </summary>
        private void btnIxsaTraTest_Click(object sender, EventArgs e)
        {
            btnIxsaTraTest.Enabled = false;
            string roada_wo = "https://fme.roads.example/fmedatastreaming/ROADAINT/QueryDeficiencyWOs_V20_TEST.fmw";
            String tempFilename = "c:\\temp\\roada_wo2.xml";
            WebRequest request = WebRequest.Create(String.Format(roada_wo, DateTime.UtcNow.AddDays(-5).ToString("yyyy-MM-dd")));
            request.Timeout = 240000;
            request.Credentials = GetCredential(roada_wo);
            // PreAuthenticate lets later requests to the same address send the Basic header
            // without first waiting for a challenge.
            request.PreAuthenticate = true;
            // Get the response.
            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    // Get the stream containing content returned by the server.
                    using (Stream dataStream = response.GetResponseStream())
                    {
                        // Open the stream using a StreamReader for easy access.
                        StreamReader reader = new StreamReader(dataStream);

                        // Read the content.
                        string responseFromServer = reader.ReadToEnd();
                        // This file is the input that IxsaTra Parse reads, so run the test button
                        // first.
                        using (StreamWriter writer = new StreamWriter(tempFilename))
                        {
                            writer.WriteLine(responseFromServer);
                        }

                        // textBox1 also supplies ProbLocation in btnUpdateSR_Click, so an update
                        // made after this call sends the downloaded text.
                        textBox1.Text = responseFromServer;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            btnIxsaTraTest.Enabled = true;
        }

        /// <summary>
        /// Turns the feed into pairs of a work order number and a request id. Each child of the
        /// root is one record and each of its children is a field. outOf collects bit 1 for WONUM
        /// and bit 2 for a numeric description prefix, and only records with both bits, outOf == 3,
        /// are kept.
        /// </summary>
        private List<WOData> ParseWorkOrderXML(string xmlString)
        {
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops the document from fetching external entities or DTDs while
            // it loads.
            doc.XmlResolver = null;
            List<WOData> retVal = new List<WOData>();
            doc.LoadXml(xmlString);
            int outOf = 0;
            foreach (XmlNode node in doc.DocumentElement.ChildNodes )
            {
                WOData woData = new WOData();
                // Reset for each record, so a field found in one record does not count for the
                // next.
                outOf = 0;
                foreach (XmlNode field in node)
                {
                    if (field.Name == "WONUM")
                    {
                        woData.WONum = field.InnerText;
                        outOf = outOf | 1;
                    }
                    if (field.Name == "DESCRIPTION")
                    {
                        string desc = field.InnerText;
                        // The request id comes from the first five characters of DESCRIPTION.
                        // 12345 Pothole gives 12345. 1234 Pothole gives the prefix 1234 plus a
                        // space, which still parses as 1234 because TryParse allows trailing white
                        // space. A description under five characters, or a prefix with a letter in
                        // it, sets no id.
                        if (desc.Length >= 5)
                        {
                            desc = desc.Substring(0, 5);
                            int srId;
                            if (Int32.TryParse(desc, out srId))
                            {
                                woData.RequestId = srId;
                                outOf = outOf | 2;
                            }
                        }
                    }
                }
                if (outOf == 3)
                {
                    retVal.Add(woData);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads the file written by IxsaTra Test and shows one message box for each parsed work
        /// order.
        /// </summary>
        private void btnIxsaTraParse_Click(object sender, EventArgs e)
        {
            using (StreamReader reader = new StreamReader(@"c:\temp\roada_wo2.xml"))
            {
                // Read the content.
                string roadWOs = reader.ReadToEnd();
                var xmlData = ParseWorkOrderXML(roadWOs);
                foreach (var wo in xmlData)
                {
                    MessageBox.Show(string.Format("Req {0} WO {1}", wo.RequestId, wo.WONum));
                }
            }

        }

        /// <summary>
        /// Lists recent open requests for the problem SIDs of those custom forms in
        /// formsLayout.pjson that have a positive displayOrder.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DataAPI.Models.customForms.aForm f = DataAPI.Models.customForms.GetJsonLayoutFile("formsLayout.pjson");
            List<int> probSid = new List<int>();
            foreach (DataAPI.Models.customForms.form frm in f.forms)
            {
                if (frm.displayOrder > 0)
                {
                    probSid.Add(frm.problemSid);
                }
            }
            // Shows the SID list that goes into the IN clause; when no form qualifies, the list is
            // empty.
            MessageBox.Show("List " + String.Join(",", probSid.ToArray()));
            int days = 15;
            // Text that is not a number keeps the default of 15.
            if (!Int32.TryParse(textBox2.Text, out days))
            {
                // TryParse sets days to 0 when it fails, so the default has to be assigned again
                // here.
                days = 15;
            }
            SqlStmt stmt = new SqlStmt("MainConn");
            stmt.Mess = mess;
            // {0} receives the comma-joined SIDs for the IN list and {1} the day count subtracted
            // from sysdate; with days set to 15, only requests initiated in the last fifteen days
            // match.
            bool found = stmt.DoSQLFormat("SELECT requestid, description, datetimeinit FROM azteca.request WHERE datetimeinit > sysdate - {1} and problemsid in ({0}) and status in ('OPEN', 'IP', 'ASSIGNED', 'HOLD')", String.Join(",", probSid.ToArray()), days);
            // Success is judged by an empty LastError and not by found, which the loop below uses
            // only to mean a row is current.
            if (stmt.LastError == String.Empty)
            {
                lstView.Items.Clear();
                lstView.Columns.Clear();
                AddHeader("RequestId");
                AddHeader("Description");
                AddHeader("Date");


                while (found)
                {
                    var lvitem = new ListViewItem(stmt.fetch("requestid"));
                    lvitem.SubItems.Add(stmt.fetch("description"));
                    lvitem.SubItems.Add(stmt.dtfetch("datetimeinit").ToString());
                    lstView.Items.Add(lvitem);
                    found = stmt.dbSkip();
                }
                MessageBox.Show("Count is " + lstView.Items.Count.ToString());
            }
            else
            {
                MessageBox.Show("Error: " + stmt.LastError);
            }
            stmt.Close();
        }

        /// <summary>
        /// Repeats the Get WO Statuses request and its two-column layout, but turns button3 off and
        /// on instead.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            button3.Enabled = false;
            try
            {
                string method = string.Format("AMS/WorkOrder/Statuses?&token={0}", txtToken.Text);
                var response = PerformGet(method);
                if (response.Status == 0)
                {
                    lstView.Items.Clear();
                    lstView.Columns.Clear();
                    AddHeader("Code");
                    AddHeader("CodeType");

                    var statuses = response.Value.ToObject<Models.CodeStatus[]>();
                    foreach (var stat in statuses)
                    {
                        var lvItem = new ListViewItem(stat.Code);
                        lvItem.SubItems.Add(stat.CodeType);
                        lstView.Items.Add(lvItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                button3.Enabled = true;
            }

        }

        /// <summary>
        /// Lists request comments in seqid order, at most 100 of them.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            button4.Enabled = false;
            SqlStmt stmt = new SqlStmt("MainConn");
            stmt.Mess = mess;
            try
            {
                // Headers are appended without clearing, as in button1_Click.
                AddHeader("RequestId");
                AddHeader("Comment");
                var found = stmt.DoSQL("SELECT * FROM AZTECA.REQUESTCOMMENT ORDER BY seqid");
                int deadman = 100;
                // found is tested first, so deadman counts down only on passes where a row is
                // current; the post-decrement lets the values 100 down to 1 pass, which gives at
                // most 100 rows.
                while (found && deadman-- > 0)
                {
                    var lvitem = new ListViewItem(stmt.fetch("RequestId"));
                    lvitem.SubItems.Add(stmt.fetch("comments"));
                    lstView.Items.Add(lvitem);
                    found = stmt.dbSkip();
                }
                stmt.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                button4.Enabled = true;
            }
        }
    }
}
