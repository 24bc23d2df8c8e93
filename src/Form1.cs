/*
 * Collects PC specs and shows them in a hosted web page. Three background workers run in a chain
 * on completion events: the first has an empty job, and its completion opens the page and starts
 * the second. The second runs dxdiag, which writes an XML report to path. The UI-thread handler
 * then parses that report into sysInfo, adds network data and passes the values to page script.
 * Only after that does the third worker start, and its completion asks the page to send the data.
 * sysInfo and path are the state shared across these steps.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Xml;
using System.Resources;


namespace FO4SystemInfoCheck
{
    [ComVisibleAttribute(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class Form1 : Form
    {
        #region 전역 변수
        /// <summary>
        /// Filled only on the UI thread, in the second worker's completion handler, and read there
        /// when the values go to page script.
        /// </summary>
        private SystemInfo sysInfo = new SystemInfo();
        /// <summary>
        /// Base address with no trailing slash; the page path is appended to it when navigating.
        /// </summary>
        private readonly string strHostName = "http://game.contoso.example";
        // 시스템 정보 XML 파일 경로
        private string path = System.IO.Path.GetTempFileName().Replace(".tmp", ".xml");
        #endregion


        #region 폼 관련 이벤트 핸들러
        /// <summary>
        /// The class is COM-visible so that, as ObjectForScripting, its public methods such as
        /// close can be called from page script.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // 웹브라우저 객체의 인스턴스를 스크립팅 작업에 전달
            webBrowser1.ObjectForScripting = this;

            // 폼 생성 시점에 백그라운드 작업 시작
            if (!this.backgroundWorker1.IsBusy)
            {
                // The first worker's DoWork is empty, so its completion arrives almost at once on
                // the UI thread and starts the rest of the chain.
                this.backgroundWorker1.RunWorkerAsync();
            }
        }

        // PC 사양 체크 웹페이지로 이동
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Navigate returns before the page loads, so the script functions called later must
            // exist by the time parsing finishes.
            this.webBrowser1.Navigate(string.Format("{0}/pds/sysinfo", this.strHostName));

            // 시스템 정보 수집 작업 수행
            SystemCheck();
        }

        // 프로그램 종료 (웹페이지 스크립트에서 호출)
        public void close()
        {
            // Reached from page script through ObjectForScripting; it ends the whole application,
            // not just this form.
            Application.Exit();
        }
        #endregion


        #region 시스템 정보 수집 및 서버로 전송
        // 시스템 정보 수집
        public void SystemCheck()
        {
            // The IsBusy check makes a second call ignored while dxdiag is still running, instead
            // of throwing InvalidOperationException.
            if (!this.backgroundWorker2.IsBusy)
            {
                this.backgroundWorker2.RunWorkerAsync();
            }
        }

        // XML 파일 파싱
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 생성된 XML 파일이 완성될때 까지 대기
            System.Threading.Thread.Sleep(1000);
            
            // 임시로 생성된 xml 파일 불러오기
            XmlDocument xd = new XmlDocument();
            // The worker ends the process if the file never appears, so the report exists here; a
            // malformed file would throw from this handler.
            xd.Load(path);
            // 불러온 보고서와 GetTempFileName이 만든 빈 임시 파일 삭제
            File.Delete(path);
            // GetTempFileName creates an empty .tmp file, and path only swapped its extension. For
            // example, tmpAB12.tmp becomes tmpAB12.xml, and ChangeExtension turns it back to
            // remove that leftover.
            File.Delete(Path.ChangeExtension(path, ".tmp"));
            XmlElement root = xd.DocumentElement;

            // 파싱
            foreach(XmlNode node in root.ChildNodes)
            {
                #region 시스템 정보
                // Only top-level sections with these names are read; any others are skipped.
                if (node.Name == "SystemInformation")
                {
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        // 운영체제
                        if (node.ChildNodes[i].Name == "OperatingSystem")
                        {
                            sysInfo.OPSYS = node.ChildNodes[i].InnerText;
                        }
                            // 프로세서
                        else if (node.ChildNodes[i].Name == "Processor")
                        {
                            sysInfo.PROCE = node.ChildNodes[i].InnerText;
                        }
                            // 메모리
                        else if (node.ChildNodes[i].Name == "Memory")
                        {
                            // For example, "8192MB RAM" becomes "8192 ", with the space kept.
                            sysInfo.MEMOR = node.ChildNodes[i].InnerText.Replace("RAM", "").Replace("MB", "");
                        }
                            // DirectX 버전
                        else if (node.ChildNodes[i].Name == "DirectXVersion")
                        {
                            sysInfo.DIRTX = node.ChildNodes[i].InnerText;
                        }
                    }
                }
                #endregion

                #region 그래픽 정보
                else if (node.Name == "DisplayDevices")
                {
                    // Only the first display device under the section is examined.
                    for (int i = 0; i < node.ChildNodes[0].ChildNodes.Count; i++)
                    {
                        // 그래픽 카드
                        if (node.ChildNodes[0].ChildNodes[i].Name == "CardName")
                        {
                            sysInfo.DISPD = node.ChildNodes[0].ChildNodes[i].InnerText;
                        }
                            // 그래픽 메모리
                        else if (node.ChildNodes[0].ChildNodes[i].Name == "DedicatedMemory")
                        {
                            // For example, "2048 MB" becomes "2048 ".
                            sysInfo.DISPM = node.ChildNodes[0].ChildNodes[i].InnerText.Replace("MB", "");
                        }
                    }
                }
                #endregion

                #region HDD 정보
                else if (node.Name == "LogicalDisks")
                {
                    // HDD 여유 공간이 가장 큰 드라이브 찾기
                    string drive = "C:";
                    // Because the comparison is >=, ties go to the later disk, and a disk with
                    // zero free space still replaces the default C:.
                    long freeSpace = 0;

                    // 드라이브 개수만큼 반복
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        if (node.ChildNodes[i].Name == "LogicalDisk")
                        {
                            string mDrive = node.ChildNodes[i]["DriveLetter"].InnerText;
                            // Empty text counts as 0, while non-numeric text makes Convert.ToInt64
                            // throw.
                            long mFreeSpace = node.ChildNodes[i]["FreeSpace"].InnerText != string.Empty ? Convert.ToInt64(node.ChildNodes[i]["FreeSpace"].InnerText) : 0;
                            if( mFreeSpace >= freeSpace)
                            {
                                freeSpace = mFreeSpace;
                                drive = mDrive;
                            }
                        }
                    }
                    sysInfo.HDDNM = drive;
                    // Bytes are converted to whole megabytes: 53687091200 / 1048576 = 51200.
                    sysInfo.HDDAS = Convert.ToString(freeSpace / (1024*1024));
                }
                #endregion
            }

            #region Network 정보
            GetNetworkInfo();
            #endregion


            // 시스템 정보 폼에 표시하기
            webBrowser1.Document.InvokeScript("dispSystemInfo", 
                new object[] { sysInfo.MAC, sysInfo.IP, sysInfo.OPSYS, sysInfo.PROCE, sysInfo.MEMOR,
                               sysInfo.DISPD, sysInfo.DISPM, sysInfo.DIRTX, sysInfo.HDDNM, sysInfo.HDDAS});

            // 시스템 정보 서버로 전송하기
            SendSystemInfo();
        }

        private void GetNetworkInfo()
        {
            // Takes the first interface returned, formatted as hex digits with no separators, such
            // as 001A2B3C4D5E.
            sysInfo.MAC = NetworkInterface.GetAllNetworkInterfaces()[0].GetPhysicalAddress().ToString();
            // Keeps the first IPv4 address of the local host name, or an empty string if there is
            // none.
            IPHostEntry IPHost = Dns.GetHostEntry(Dns.GetHostName());
            string iptmp = string.Empty;
            foreach (IPAddress ip in IPHost.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    iptmp = ip.ToString();
                    break;
                }
            }
            sysInfo.IP = iptmp;
        }

        // 시스템 정보 전송 작업 시작
        public void SendSystemInfo()
        {
            if (!this.backgroundWorker3.IsBusy)
            {
                // This worker's DoWork is also empty, so the completion handler runs almost at
                // once on the UI thread.
                this.backgroundWorker3.RunWorkerAsync();
            }
        }

        // 웹페이지 스크립트로 시스템 정보 전송
        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Called with no arguments; the page already received the values through
            // dispSystemInfo.
            webBrowser1.Document.InvokeScript("sendInfo");
        }
        #endregion
    }
}
