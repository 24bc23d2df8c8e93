/*
 * Runs Form1 end to end without a real browser. Run puts a test dxdiag first on PATH, captures
 * everything the browser engine writes to standard output, and lets the test act on the form once
 * a marker appears. The test then matches the captured output.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FO4SystemInfoCheck;
using Xunit;

namespace SystemInfoCheck.Tests
{
    public class Form1Tests
    {
        private readonly StringWriter output = new StringWriter();

        // 테스트용 dxdiag를 PATH 앞에 두고, Program처럼 Form1을 만들어 Application.Run으로 돌리고,
        // 대역 엔진의 출력에 until이 나타나면 then을 부른다. 30초 안에 나타나지 않으면 메시지 루프를 끝낸다.
        private string Run(string until, Action<Form1> then)
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // The colon is the Unix PATH separator, and putting the data folder first makes its
            // dxdiag the one that is found.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data") + ":" + path);
            Console.SetOut(output);
            Form1 form = new Form1();
            Timer timer = new Timer { Interval = 100 };
            DateTime deadline = DateTime.Now.AddSeconds(30);
            timer.Tick += delegate
            {
                // The timer ticks on the UI thread, so then runs inside the message loop and may
                // close the form there.
                if (output.ToString().Contains(until)) { timer.Stop(); then(form); }
                else if (DateTime.Now > deadline) { timer.Stop(); Application.Exit(); }
            };
            timer.Start();
            Application.Run(form);
            Environment.SetEnvironmentVariable("PATH", path);
            return output.ToString();
        }

        [Fact]
        public void OpensTheSpecCheckPageSendsItTheReportAndClosesOnItsCall()
        {
            string shown = Run("sendInfo", form => form.close());

            // Each \r?\n accepts either line ending.
            Assert.Matches("http://game\\.contoso\\.example/pds/sysinfo\\r?\\neval \\('dispSystemInfo\\(\"[0-9A-F]*\",\"[0-9.]*\",\"Test OS\",\"Test CPU\",\"8192 \","
                + "\"First Card\",\"2048 \",\"DirectX 12\",\"E:\",\"5120\"\\)'\\);\\r?\\neval \\('sendInfo\\(\\)'\\);", shown);
        }
    }
}
