/*
 * Downloads the second-screen media files for this branch into a DoubleScreenFiles folder under
 * the program directory, showing progress as it goes. Load starts a background thread running
 * AdvertisementUpdate. That method asks the download web service for three file lists, then
 * fetches and downloads each entry through DownloadFile. The worker reports back only through
 * ShowMessageProg and EventThreadStart, which marshal to the UI thread. When the list is finished
 * the worker sets _isSucces, and EventThreadStart then closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using eShop5POS.WebServiceDownload;

namespace eShop5POS
{
    public class FrnAdvertisementUpdate : FrmBase
    {
        /// <summary>
        /// Written by the worker thread just before its last EventThreadStart call;
        /// EventThreadStart reads it to decide whether to close the form.
        /// </summary>
        public bool _isSucces = false;
        public bool IsSucces
        {
            get { return _isSucces; }
            set { _isSucces = value; }
        }

        private string _filePath = string.Empty;
        /// <summary>
        /// These delegate types let EventThreadStart and ShowMessageProg re-post themselves to the
        /// UI thread through BeginInvoke.
        /// </summary>
        private delegate void MyThreadEvent(bool flag);
        private delegate void MyThreadMessageProg(string message, int vale);
        private string _adverType = string.Empty;
        /// <summary>
        /// Its Url is set once in the constructor; after that only the worker thread calls it.
        /// </summary>
        private DownloadService _ws = new DownloadService();

        public FrnAdvertisementUpdate(string adverType)
        {
            InitializeComponent();
            _adverType = adverType;
            prbPrecent.Value = 0;
            // This is the only folder DownloadFile writes into; its path check rejects anything
            // that resolves outside it.
            _filePath = Application.StartupPath + "\\DoubleScreenFiles";
            if (!Directory.Exists(_filePath))
            {
                Directory.CreateDirectory(_filePath);
            }
            _ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
            // Exit stays off until the worker's final EventThreadStart(true).
            this.btnExit.Enabled = false;
        }
        #region 显示进度
        /// <summary>
        /// Marshals to the UI thread when needed; true re-enables the buttons and, once _isSucces
        /// is set, closes the form. Once the form is closed its window is gone and nothing is done.
        /// </summary>
        private void EventThreadStart(bool flag)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            if (this.btnGetAll.InvokeRequired)
            {
                MyThreadEvent d = new MyThreadEvent(EventThreadStart);
                this.BeginInvoke(d, new object[] { flag });
            }
            else
            {
                this.btnGetAll.Enabled = flag;
                this.btnExit.Enabled = flag;
                if (_isSucces)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// The value goes straight to the progress bar, which keeps its default 0 to 100 range;
        /// AdvertisementUpdate's arithmetic keeps values within it.
        /// </summary>
        private void ShowMessageProg(string message, int value)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            if (this.prbPrecent.InvokeRequired)
            {
                MyThreadMessageProg d = new MyThreadMessageProg(ShowMessageProg);
                this.BeginInvoke(d, new object[] { message, value });
            }
            else
            {
                this.lblTips.Text = message;
                this.prbPrecent.Value = value;
            }
        }
        /// <summary>
        /// fileName is the raw string from GetBFFilesInfo, not a bare name: its first 32 characters
        /// are cut off and the rest is both the URL tail and the local file name. A string shorter
        /// than 32 characters makes Substring throw, and the catch below reports that as a failed
        /// download.
        /// </summary>
        private void DownloadFile(string fileName, MyThreadMessageProg showMsgProg, string dispalyName, int displayPercent)
        {
            try
            {
                string samedayWithBranch = fileName.Substring(0, 32);
                fileName = fileName.Substring(32);
                string link = RetailGlobal.ServerBll.ServerUrl + "DoubleScreenFiles/" + fileName;
                string filePath = _filePath + "\\" + fileName;
                // GetFullPath resolves ".." segments, so a name such as "..\a.mp4" lands outside
                // the base folder and is rejected before any request is made.
                string baseFullPath = Path.GetFullPath(_filePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                filePath = Path.GetFullPath(filePath);
                if (!filePath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("文件名无效");
                }
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(link);
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                long totalBytes = response.ContentLength;
                Stream st = response.GetResponseStream();
                Stream so = new FileStream(filePath, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, by.Length);
                long curr = 0;
                // Sizes are shown in KB by integer division; for example, ContentLength 5000 gives
                // max 4. curr counts reads, not KB, so it is clamped to max; an unknown length of
                // -1 gives max 0.
                long max = response.ContentLength / 1024;
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    Application.DoEvents();
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);
                    curr++;
                    if (curr > max)
                    {
                        curr = max;
                    }
                    // Within one file only the text changes; the bar stays at the percentage given
                    // for that file.
                    showMsgProg("正在下载[" + dispalyName + "]信息[" + curr + "KB/" + max + "KB]....", displayPercent);

                }
                so.Close();
                st.Close();
            }
            catch (Exception e)
            {
                // The exception is wrapped with the file name and passed to AdvertisementUpdate's
                // catch, which logs it and counts it.
                throw new Exception("下载文件(" + fileName + ")失败：" + e.Message);
            }
        }
        /// <summary>
        /// Runs on the background thread started by btnGetAll_Click.
        /// </summary>
        private void AdvertisementUpdate(object pare)
        {
            int downloadErrTime = 0;//定义下载错误次数，如果超过3次还有问题，就退出
            int perValue = 50;//每次进度增加量
            // Lists of types "1", "3" and "4" are joined with '&', which is added only when some
            // earlier text exists. For example, "a", "" and "c" give "a&c", while "a", "b" and ""
            // give "a&b&"; empty entries like that last one are skipped in the loop.
            string fileList = _ws.GetBFNameInfoOther("1", RetailGlobal.BranchNo);
            fileList = fileList + (string.IsNullOrEmpty(fileList) ? "" : "&") + _ws.GetBFNameInfoOther("3", RetailGlobal.BranchNo);
            fileList = fileList + (string.IsNullOrEmpty(fileList) ? "" : "&") + _ws.GetBFNameInfoOther("4", RetailGlobal.BranchNo);
            MyThreadEvent retEvent = new MyThreadEvent(EventThreadStart);
            MyThreadMessageProg showMsgProg = new MyThreadMessageProg(ShowMessageProg);
            // With no files at all, the else branch goes straight to 100% and closes the form.
            if (fileList != "")
            {
                retEvent(false);
                string[] fileArray = fileList.Split('&');
                if (fileArray.Length > 1)
                {
                    // Each file advances the bar by 100 divided by the entry count. For example, 3
                    // entries give 33, 66 and 99, then 100 at the end. A single entry keeps
                    // perValue at 50.
                    perValue = 100 / fileArray.Length;
                }
                showMsgProg("下载数据信息...", 3);
                // Ten minutes, in milliseconds, for each web-service call made during the loop.
                _ws.Timeout = 1000 * 60 * 10;
                for (int i = 0; i < fileArray.Length; i++)
                {
                    string downFileName = fileArray[i].ToString().Trim();
                    if (!string.IsNullOrEmpty(downFileName))
                    {
                        try
                        {
                            string fileData = string.Empty;
                            string fileNoMd5 = string.Empty;
                            // An empty reply for a name skips that entry without counting it as an
                            // error.
                            fileData = _ws.GetBFFilesInfo(downFileName);
                            if (!string.IsNullOrEmpty(fileData))
                            {
                                DownloadFile(fileData, showMsgProg, downFileName, (i + 1) * perValue);
                            }
                        }
                        catch (Exception ex)
                        {
                            RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile,
                                RetailGlobal.DefDateTime.ToString() + "：\r\n" + ex.Message);
                            // For the first two failures the database connection is reopened and
                            // the user is asked whether to go on. From the third failure on,
                            // failures are only logged and the loop continues. After a No, the
                            // loop breaks but the lines after the loop still run, so the form is
                            // still marked done and closed.
                            downloadErrTime += 1;
                            if (downloadErrTime < 3)
                            {
                                RetailGlobal.Bll.dbClose();
                                RetailGlobal.Bll.dbOpen();
                                DialogResult result = MessageBox.Show(Language.GetString("#707"), RetailGlobal.AppTitle,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                                     MessageBoxOptions.DefaultDesktopOnly);
                                if (result == DialogResult.No)
                                {
                                    if (this.IsHandleCreated)
                                    {
                                        // BeginInvoke runs btnExit_Click on the UI thread, since
                                        // the worker may not close the form itself.
                                        this.btnExit.BeginInvoke(new EventHandler(btnExit_Click));
                                    }
                                    break;
                                }
                            }
                        }
                        // The buttons stay off between files; the call after the loop turns them on once
                        // the whole list is done.
                        finally { retEvent(false); }
                    }
                }
                showMsgProg(Language.GetString("#040A"), 100);
                // Set even when some files failed; the EventThreadStart call after it closes the
                // form.
                _isSucces = true;
                retEvent(true);
            }
            else
            {
                showMsgProg(Language.GetString("#040A"), 100);
                _isSucces = true;
                EventThreadStart(true);
            }
        }
        #endregion

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// btnGetAll is hidden, so in practice this runs only from Load. The server connection is
        /// checked before the worker thread starts; being a background thread, the worker does not
        /// keep the process alive on exit.
        /// </summary>
        private void btnGetAll_Click(object sender, EventArgs e)
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            try
            {
                Thread threadDown = new Thread(new ParameterizedThreadStart(AdvertisementUpdate));
                threadDown.IsBackground = true;
                threadDown.Start(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Starts the download as soon as the form loads, without waiting for a button press.
        /// </summary>
        private void FrnAdvertisementUpdate_Load(object sender, EventArgs e)
        {
            btnGetAll_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private ButtonEx btnExit;
        private System.Windows.Forms.Label lblNotice;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.ProgressBar prbPrecent;
        private ButtonEx btnGetAll;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnExit = new eShop5POS.ButtonEx(this.components);
            this.lblNotice = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.prbPrecent = new System.Windows.Forms.ProgressBar();
            this.btnGetAll = new eShop5POS.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(303, 150);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 44);
            this.btnExit.TabIndex = 13;
            this.btnExit.Text = "退出(Esc)";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // lblNotice
            // 
            this.lblNotice.Font = new System.Drawing.Font("宋体", 9.5F);
            this.lblNotice.ForeColor = System.Drawing.Color.Blue;
            this.lblNotice.Location = new System.Drawing.Point(10, 107);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(359, 40);
            this.lblNotice.TabIndex = 10;
            this.lblNotice.Text = "注意：系统正在传输数据，可能需要比较长的时间，在此期间不要关闭电脑，以免造成数据混乱，请耐心等待...";
            // 
            // lblTips
            // 
            this.lblTips.Location = new System.Drawing.Point(11, 57);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(358, 14);
            this.lblTips.TabIndex = 9;
            this.lblTips.Text = "请选择按钮开始下载...";
            // 
            // prbPrecent
            // 
            this.prbPrecent.Location = new System.Drawing.Point(11, 78);
            this.prbPrecent.Name = "prbPrecent";
            this.prbPrecent.Size = new System.Drawing.Size(356, 20);
            this.prbPrecent.Step = 1;
            this.prbPrecent.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prbPrecent.TabIndex = 8;
            this.prbPrecent.Value = 50;
            // 
            // btnGetAll
            // 
            this.btnGetAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetAll.Location = new System.Drawing.Point(203, 150);
            this.btnGetAll.Name = "btnGetAll";
            this.btnGetAll.Size = new System.Drawing.Size(88, 44);
            this.btnGetAll.TabIndex = 14;
            this.btnGetAll.Text = "开始更新(F1)";
            this.btnGetAll.UseVisualStyleBackColor = true;
            this.btnGetAll.Visible = false;
            this.btnGetAll.Click += new System.EventHandler(this.btnGetAll_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnGetAll);
            this.panel1.Controls.Add(this.prbPrecent);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.lblTips);
            this.panel1.Controls.Add(this.lblNotice);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(385, 199);
            this.panel1.TabIndex = 15;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(385, 50);
            this.labelTitle1.TabIndex = 15;
            this.labelTitle1.Text = "播放文件更新";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrnAdvertisementUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(400, 213);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrnAdvertisementUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrnAdvertisementUpdate_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
