using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace FO4SystemInfoCheck
{
    partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(651, 667);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(651, 667);
            this.Controls.Add(this.webBrowser1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(667, 706);
            this.MinimumSize = new System.Drawing.Size(667, 706);
            this.Name = "Form1";
            this.Text = "Contoso™ FIFA ONLINE 4 | PC 사양 검사";
            this.ResumeLayout(false);

        }

        #endregion

        // 웹브라우저 객체 변수
        private WebBrowser webBrowser1;
        private BackgroundWorker backgroundWorker1;
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
        }
        /// DXDIAG 시스템 정보 수집 프로세스
        private BackgroundWorker backgroundWorker2;
        // dxdiag 프로세스를 실행하고 완료될때 까지 대기. 정상적으로 종료되지 않을 경우 처리.
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            ProcessStartInfo pi = new ProcessStartInfo();
            pi.FileName = "dxdiag.exe";

            try
            {
                pi.Arguments = "/x \"" + path + "\"";
                pi.UseShellExecute = false;

                Process pro = new Process();
                pro.StartInfo = pi;
                pro.StartInfo.RedirectStandardOutput = true;
                pro.ErrorDataReceived += new DataReceivedEventHandler(pro_ErrorDataReceived);
                pro.Start();
                // 완료될때 까지 대기 (최대 60초, 그래도 실행 중이면 ExitCode에서 예외)
                if (pro.HasExited == false)
                {
                    pro.WaitForExit(60000);
                }

                if (pro.ExitCode != 0)
                {
                    MessageBox.Show("Dxdiag를 실행하는 중 오류가 발생하였습니다. Code " + pro.ExitCode.ToString(), "Error");
                    Process.GetCurrentProcess().Kill();
                }
                
                // 정상 종료 대기
                pro.WaitForExit(1000); // wait max 1 sec.

                // 리소스 해제
                pro.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Dxdiag를 실행하는 중 오류가 발생하였습니다. " + ex.Message, "Error");
                Process.GetCurrentProcess().Kill();
            }

            // XML 파일이 생성될 때 까지 대기
            int count = 0;
            do { System.Threading.Thread.Sleep(1000); }
            while (File.Exists(path) == false && ++count < 60);
            if (File.Exists(path) == false)
            {
                MessageBox.Show("Dxdiag를 실행하는 중 오류가 발생하였습니다.", "Error");
                Process.GetCurrentProcess().Kill();
            }
            pi = null;
        }

        private void pro_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {

        }
        private BackgroundWorker backgroundWorker3;
        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
        }
    }
}
