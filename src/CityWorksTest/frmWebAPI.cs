/*
 * Small form that takes a request id and a comment. It either uploads a chosen file as a multipart
 * POST, or posts the comment as JSON. Both use the URL and token read from the main window's
 * boxes, and list the reply in lstResult. fmain must be set before any button is pressed, since
 * both handlers read it. Each handler disables its button while it runs, shows any exception in a
 * message box, and turns the button back on in finally.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using NorleRio;

namespace CityWorksTest
{
    /// <summary>
    /// Sends a request's attachment and comment to the service at the main window's URL, with its
    /// token.
    /// </summary>
    public partial class frmWebAPI : Form
    {
        /// <summary>
        /// Set by whoever opens this form. If it is null, the Upload and Add Comment handlers
        /// throw, and their catch shows that as a message box.
        /// </summary>
        public frmMain fmain;

        public frmWebAPI()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = dlg.FileName;
                }
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            btnUpload.Enabled = false;
            try
            {
                int requestId = 0;
                // On a failed parse TryParse sets requestId to 0, and that 0 is still sent; for
                // example "12a" sends RequestId 0.
                int.TryParse(txtRequestId.Text, out requestId);
                var data = new List<CityWorksAPI.Models.NameValue>();
                data.Add(new CityWorksAPI.Models.NameValue("RequestId", requestId));
                data.Add(new CityWorksAPI.Models.NameValue("Comments", txtComment.Text));
                var parameters = new NameValueCollection();
                // The id and comment travel as one JSON "data" field; the token goes as a separate
                // form field.
                parameters.Add("data", frmMain.BuildJSON(data));
                parameters.Add("token", fmain.txtToken.Text);
                var files = new List<FileInfo>();
                // An empty File box makes FileInfo throw, which ends in the catch's message box.
                files.Add(new FileInfo(txtFile.Text));

                // The relative path is resolved by standard URI rules. A base whose last segment
                // has no trailing slash loses that segment, so the base goes through FixUri first.
                Uri requestUri = new Uri(new Uri(frmMain.FixUri(fmain.txtURL.Text)), "AMS/Attachments/AddRequestAttachment");
                var response = new MultiPartFormUpload().Upload(requestUri, null, parameters, files);
                lstResult.Items.Clear();
                // Status 0 counts as success; Value is then read as a RequestAttachment and three
                // of its fields are listed.
                if (response.Status == 0)
                {
                    var att = response.Value.ToObject<CityWorksAPI.Models.RequestAttachment>();
                    lstResult.Items.Add("Id: " + att.Id);
                    lstResult.Items.Add("Attachment: " + att.Attachment);
                    lstResult.Items.Add("DateTimeAttached: " + att.DateTimeAttached);
                }
                else
                {
                    // Any other status lists only the status and message, with no value.
                    lstResult.Items.Add(String.Format("Status: {0} Message: {1}", response.Status, response.Message));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnUpload.Enabled = true;
            }
        }

        private void btnAddComment_Click(object sender, EventArgs e)
        {
            btnAddComment.Enabled = false;
            try
            {
                var comment = new Models.CommentData();
                int requestId = 0;
                int.TryParse(txtRequestId.Text, out requestId);
                comment.RequestId = requestId;
                comment.Comments = txtComment.Text;
                var parameters = new NameValueCollection();
                // Unlike Upload, the data here is serialized from a CommentData object rather than
                // built from NameValue pairs.
                parameters.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(comment));
                parameters.Add("token", fmain.txtToken.Text);

                var response = fmain.PerformPost("AMS/ServiceRequest/AddComments", parameters, false);
                lstResult.Items.Clear();
                if (response.Status == 0)
                {
                    // On success the reply's Value is read back as the stored comment.
                    var stored = response.Value.ToObject<Models.CommentData>();
                    lstResult.Items.Add("RequestId: " + stored.RequestId);
                    lstResult.Items.Add("Comments: " + stored.Comments);
                }
                else
                {
                    lstResult.Items.Add(String.Format("Status: {0} Message: {1}", response.Status, response.Message));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnAddComment.Enabled = true;
            }
        }
    }
}
