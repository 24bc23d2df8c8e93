// 브라우저 엔진의 대역(stand-in): Mono의 WebBrowser 뒤에 놓이는 엔진 대신 쓰인다.
// 페이지를 가져오지도, 스크립트를 실행하지도 않는다. 이동할 URL과 호출할 스크립트를
// 표준 출력에 한 줄씩 쓰고, 이동하면 LoadFinished를 알려 WebBrowser.Document를 쓸 수 있게 한다.
using System;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation, IDocument
    {
        private string url;

        #region IWebBrowser
        public bool Load(IntPtr handle, int width, int height) { return true; }
        public IDocument Document { get { return this; } }
        public INavigation Navigation { get { return this; } }
        public event LoadFinishedEventHandler LoadFinished;

        public void Activate() { }
        public void Deactivate() { }
        /// <summary>
        /// Unlike a real engine, this stub does not run the script and writes nothing, so only
        /// scripts sent through InvokeScript appear in the output.
        /// </summary>
        public void ExecuteScript(string script) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void Resize(int width, int height) { }
        public void Shutdown() { }
        public bool Initialized { get { return false; } }
        public bool Offline { get { return false; } set { } }
        public IWindow Window { get { return null; } }
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadStartedEventHandler LoadStarted;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
        public event NodeEventHandler MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp, KeyDown, KeyPress, KeyUp;
        #endregion

        #region INavigation
        /// <summary>
        /// A real engine loads the page and raises LoadFinished once loading ends. This stub
        /// fetches nothing: it writes the URL to standard output and raises LoadFinished before Go
        /// returns. An empty URL becomes about:blank.
        /// </summary>
        public void Go(string url)
        {
            this.url = url == string.Empty ? "about:blank" : url;
            Console.WriteLine(this.url);
            if (LoadFinished != null)
            {
                LoadFinished(this, new LoadFinishedEventArgs(this.url));
            }
        }

        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Go(string url, LoadFlags flags) { }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }
        #endregion

        #region IDocument
        /// <summary>
        /// Unlike a real engine, this stub does not run the script: it only writes it to standard
        /// output and always returns null.
        /// </summary>
        public string InvokeScript(string script)
        {
            Console.WriteLine(script);
            return null;
        }

        public string Url { get { return url; } }

        public IAttribute CreateAttribute(string name) { return null; }
        public IElement CreateElement(string tagName) { return null; }
        public IElement GetElement(int x, int y) { return null; }
        public IElement GetElementById(string id) { return null; }
        public IElementCollection GetElementsByTagName(string id) { return null; }
        public void Write(string text) { }
        public IElement Active { get { return null; } }
        public string ActiveLinkColor { get { return null; } set { } }
        public IElementCollection Anchors { get { return null; } }
        public IElementCollection Applets { get { return null; } }
        public string BackColor { get { return null; } set { } }
        public string Background { get { return null; } set { } }
        public IElement Body { get { return null; } }
        public string Charset { get { return null; } set { } }
        public string Cookie { get { return null; } set { } }
        public IDocumentType DocType { get { return null; } }
        public IElement DocumentElement { get { return null; } }
        public string Domain { get { return null; } }
        public string ForeColor { get { return null; } set { } }
        public IElementCollection Forms { get { return null; } }
        public IElementCollection Images { get { return null; } }
        public IDOMImplementation Implementation { get { return null; } }
        public string LinkColor { get { return null; } set { } }
        public IElementCollection Links { get { return null; } }
        public IStylesheetList Stylesheets { get { return null; } }
        public string Title { get { return null; } set { } }
        public string VisitedLinkColor { get { return null; } set { } }
        public event EventHandler LoadStopped;
        #endregion

        #region INode
        public INode AppendChild(INode child) { return null; }
        public void AttachEventHandler(string eventName, Delegate handler) { }
        public void AttachEventHandler(string eventName, EventHandler handler) { }
        public void DetachEventHandler(string eventName, Delegate handler) { }
        public void DetachEventHandler(string eventName, EventHandler handler) { }
        public void FireEvent(string eventName) { }
        public INode InsertBefore(INode newChild, INode refChild) { return null; }
        public INode RemoveChild(INode child) { return null; }
        public INode ReplaceChild(INode newChild, INode oldChild) { return null; }
        public IntPtr AccessibleObject { get { return IntPtr.Zero; } }
        public IAttributeCollection Attributes { get { return null; } }
        public INodeList ChildNodes { get { return null; } }
        public INode FirstChild { get { return null; } }
        public INode LastChild { get { return null; } }
        public string LocalName { get { return null; } }
        public INode Next { get { return null; } }
        public IDocument Owner { get { return null; } }
        public INode Parent { get { return null; } }
        public INode Previous { get { return null; } }
        public NodeType Type { get { return default(NodeType); } }
        public string Value { get { return null; } set { } }
        public event NodeEventHandler Click, DoubleClick, MouseOver, OnBlur, OnFocus;
        #endregion
    }
}
