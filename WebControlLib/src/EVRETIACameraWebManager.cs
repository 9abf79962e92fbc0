/*
 * Drives a camera's web configuration page through a hidden browser, using a background ping loop
 * to decide when to load it. Connect stores the URL, pulls a dotted IPv4 address out of it and
 * starts a PingUtil watcher. Each fast successful ping opens the URL in WebBrowserUtil, unless a
 * load is already pending or a recognised page is loaded. Each failed ping marks the manager
 * disconnected. When the browser finishes a page that passes the config-page check, the manager
 * reports connected and raises PageReceived, and option reads, option changes and submits then go
 * through scripts that WebBrowserUtil injected into that page.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace WebControlLib
{
    public class EVRETIACameraWebManager
    {
        /// <summary>
        /// PageReceived passes the manager itself as the event argument, so handlers can query
        /// options straight from it.
        /// </summary>
        public event EventHandler<EVRETIACameraWebManager    > PageReceived;
        public event EventHandler<string                 > ConnectError;
        public event EventHandler                          BeginWebProcess;
        public event EventHandler                          EndWebProcess;
        public event EventHandler<bool>                    ConnectionChanged;

        /// <summary>
        /// This public field has the same name as its type, so inside this class the name means the
        /// field; that is why the enum references below spell out WebControlLib.WebBrowserUtil.
        /// </summary>
        public WebBrowserUtil WebBrowserUtil = new WebBrowserUtil();
        private PingUtil      _pingUtil      = null;
        /// <summary>
        /// Holds the last state reported through ConnectionChanged; SetConnect compares against it
        /// so that only transitions are raised.
        /// </summary>
        bool                       _isConnect     = false;
        string                     _targetUrl;


        /// <summary>
        /// Must run before Connect, because the browser control is created here on the given form;
        /// with a null form no browser exists and no page is ever loaded.
        /// </summary>
        public void Init(System.Windows.Forms.Form parentForm)
        { 
            WebBrowserUtil.Init(parentForm);
            WebBrowserUtil.DocumentCompleted += WebBrowserUtil_DocumentCompleted;
            WebBrowserUtil.Navigated         += WebBrowserUtil_Navigated;
            WebBrowserUtil.Navigating        += WebBrowserUtil_Navigating;
            WebBrowserUtil.DocumentError     += WebBrowserUtil_DocumentError;
        }

        /// <summary>
        /// Navigating and Navigated bracket only the navigation step, so EndWebProcess can fire
        /// before the document has finished loading and before PageReceived.
        /// </summary>
        void WebBrowserUtil_Navigating(object sender, EventArgs e)
        {
            FireBeginWebProcess();
        }

        /// <summary>
        /// WebBrowserUtil raises DocumentError for any finished document that fails the config-page
        /// check, so a wrong page ends up here as well as a failed load.
        /// </summary>
        void WebBrowserUtil_DocumentError(object sender, EventArgs e)
        {
            if (ConnectError != null)
            {
                ConnectError(this, "페이지 로딩에 실패하였습니다.");
            }
        }

        void WebBrowserUtil_Navigated(object sender, EventArgs e)
        {
            FireEndWebProcess();
        }

        /// <summary>
        /// The page check repeats the one WebBrowserUtil already passed before raising this event,
        /// so PageReceived only follows a recognised page.
        /// </summary>
        void WebBrowserUtil_DocumentCompleted(object sender, EventArgs e)
        {
            if(WebBrowserUtil.IsCameraConfigPage())
            {
                SetConnect(true);
                if (PageReceived != null)
                {
                    PageReceived(this, this);
                }
            }
        }

        public void Close()
        {
            Disconnect();
        }

        public void FireBeginWebProcess()
        {
            if (BeginWebProcess != null)
            {
                BeginWebProcess(this, null);
            }
        }
        public void FireEndWebProcess()
        {
            if (EndWebProcess != null)
            {
                EndWebProcess(this, null);
            }
        }

        /// <summary>
        /// The old watcher is disposed first, which stops and joins its thread, so the previous
        /// loop has ended before a new one starts. The state then drops to disconnected, raising
        /// ConnectionChanged if it was connected.
        /// </summary>
        public void Connect(string url)
        {
            if(_pingUtil!=null)
            {
                _pingUtil.Dispose();
                _pingUtil = null;
            }
            SetConnect(false);

            // Stored before the watcher starts, so the first ping loads this URL.
            _targetUrl = url;

            string ip = PingUtil.ExtractIPAddressFromUrl(url);
            // Without a numeric address no watcher starts, and the manager stays disconnected.
            if (ip!=null && ip.Length > 0)
            {
                _pingUtil = new PingUtil();
                _pingUtil.Init(ip);
                _pingUtil.PingReceived += _pingUtil_PingReceived;
                _pingUtil.Start();
            }
        }

        /// <summary>
        /// Two failed pings in a row raise ConnectionChanged(false) only once, because the second
        /// call finds the state already false.
        /// </summary>
        void SetConnect(bool isConnect)
        {
            if (_isConnect != isConnect)
            {
                _isConnect = isConnect;
                if (ConnectionChanged != null)
                {
                    ConnectionChanged(this, isConnect);
                }
            }
        }

        /// <summary>
        /// Runs on the watcher's background thread once per ping cycle. A load starts only when the
        /// reply took under 10 ms and the browser is neither mid-load nor holding a recognised
        /// page. IsConnected already reads false while a load is pending, so it is the IsTryConnect
        /// check that stops the URL being reopened on every ping during a slow load. A failed ping
        /// only reports disconnection and leaves the browser as it is.
        /// </summary>
        void _pingUtil_PingReceived(object sender, PingUtil.PingInfo e)
        {
            if(e.Success)
            {
                // ping, 계속 해봄.
                if (e.RoundtripTime < 10)
                {
                    if(!WebBrowserUtil.IsTryConnect() && !WebBrowserUtil.IsConnected())
                    {
                        WebBrowserUtil.OpenUrl(_targetUrl);
                    }
                }
                
            }
            else
            {
                // 연결 끊어진 경우.
                SetConnect(false);
            }
        }

        /// <summary>
        /// Stops and joins the watcher and clears the browser's flags, but raises no
        /// ConnectionChanged, so subscribers keep the last reported state.
        /// </summary>
        public void Disconnect()
        {
            if (_pingUtil != null)
            {
                _pingUtil.Dispose();
                _pingUtil = null;
            }
            WebBrowserUtil.Close();
        }

        /// <summary>
        /// Returns fixed lists keyed by element id rather than reading them from the page, and an
        /// unknown id gives an empty list. Shading offers ten levels (LEVEL0 to LEVEL9) and sense
        /// offers eleven (LEVEL0 to LEVEL10).
        /// </summary>
        public List<String> GetOptions(string targetId)
        {
            List<string> options = new List<string>();

            switch(targetId)
            {
                case "input-flip": options.Add("Disable"); options.Add("Enable"); break;
                case "input-mirror": options.Add("Disable"); options.Add("Enable"); break;
                case "input-ctrg-shading":
                    options.Add("LEVEL0");
                    options.Add("LEVEL1");
                    options.Add("LEVEL2");
                    options.Add("LEVEL3");
                    options.Add("LEVEL4");
                    options.Add("LEVEL5");
                    options.Add("LEVEL6");
                    options.Add("LEVEL7");
                    options.Add("LEVEL8");
                    options.Add("LEVEL9"); 
                    break;
                case "input-ctrg-sense":
                    options.Add("LEVEL0");
                    options.Add("LEVEL1");
                    options.Add("LEVEL2");
                    options.Add("LEVEL3");
                    options.Add("LEVEL4");
                    options.Add("LEVEL5");
                    options.Add("LEVEL6");
                    options.Add("LEVEL7");
                    options.Add("LEVEL8");
                    options.Add("LEVEL9");
                    options.Add("LEVEL10");
                    break;
                case "input-showgrid":
                    options.Add("Disable");
                    options.Add("Enable");
                    break;
            }

            return options;
        }

        /// <summary>
        /// Calls the injected getSelectedOptionName script. The result is null when the document is
        /// not fully loaded or when no element has that id.
        /// </summary>
        public string GetSelectedOption(string targetId)
        {
            string optText = null;
            object ret = WebBrowserUtil.CallScript(WebControlLib.WebBrowserUtil.FuncNames.getSelectedOptionName, new object[] { targetId });
            if (ret !=null)
            {
                optText = ret.ToString();
            }
            return optText;
        }

        /// <summary>
        /// Does nothing unless the current page passes the config-page check; otherwise every form
        /// on the page is submitted.
        /// </summary>
        public void Submit()
        {

            if (WebBrowserUtil.IsCameraConfigPage())
            {
                WebBrowserUtil.Submit();
            }
        }

        /// <summary>
        /// The injected script selects the first option whose visible text equals selectText
        /// exactly, and if none matches the selection stays as it was. This only changes the page's
        /// control; Submit sends it.
        /// </summary>
        public void SetSelectOption(string targetId, string selectText)
        {

            if (WebBrowserUtil.IsCameraConfigPage())
            {

                WebBrowserUtil.CallScript(WebControlLib.WebBrowserUtil.FuncNames.selectOptionByName, new object[] { targetId, selectText });

            }

        }

        public bool IsCameraConfigPage()
        {
            return WebBrowserUtil.IsCameraConfigPage();
        }

        public bool IsConnected()
        {
            return WebBrowserUtil.IsConnected();
        }
    }
}
