/*
 * Hosts a hidden WinForms WebBrowser on a given form, loads a URL into it and recognises the
 * camera configuration page by a title marker. Two flags track progress: OpenUrl sets the trying
 * flag, and a finished document clears it and sets the connected flag only for a recognised page.
 * A recognised page gets script errors suppressed and JavaScript helpers injected into its head
 * before DocumentCompleted is raised, while any other finished document raises DocumentError
 * instead. CallScript then invokes those helpers by their FuncNames name, and Submit posts every
 * form on the page.
 */
using System;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace WebControlLib
{
    public class WebBrowserUtil
    {

        WebBrowser _browser = null;
        public string LastError { get; internal set; }
        Form     _parentForm;
        /// <summary>
        /// Set by OpenUrl and cleared when a document finishes; while it is true, IsConnected
        /// reports false.
        /// </summary>
        bool     _tryConnect = false;
        bool     _isConnected = false;

        public event EventHandler DocumentCompleted;
        public event EventHandler DocumentError;
        public event EventHandler Navigated;
        public event EventHandler Navigating;

        /// <summary>
        /// Only resets the two flags; the hidden browser and its current page are left in place.
        /// </summary>
        internal void Close()
        {
            _isConnected = false;
            _tryConnect = false;
        }

        /// <summary>
        /// With a null form no browser is created, so OpenUrl does nothing and IsCameraConfigPage
        /// returns false. The control is hidden and script error dialogs are suppressed so that
        /// loading is not seen by the user.
        /// </summary>
        internal void Init(Form parentForm)
        {
            _parentForm = parentForm;
            if (_parentForm != null)
            {
                _browser = new WebBrowser();
                _browser.DocumentCompleted += _browser_DocumentCompleted;
                _browser.Navigating        += _browser_Navigating;
                _browser.Navigated         += _browser_Navigated;

                _browser.Visible = false;
                _browser.ScriptErrorsSuppressed = true; 

                _parentForm.Controls.Add(_browser);
            }
        }
        void _browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (Navigating != null)
            {
                Navigating(this, e);
            }
        }

        /// <summary>
        /// The connected flag drops at once, and the trying flag rises only when a browser exists;
        /// that flag is what keeps the manager's ping loop from reopening the URL while this load
        /// is pending.
        /// </summary>
        internal void OpenUrl(string url)
        {
            _isConnected = false;
            if(_browser!=null)
            { 
                _tryConnect  = true;
                _browser.Navigate(url);
                 
            }
        }

        void _browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (Navigated != null)
            {
                Navigated(this, e);
            }
            System.Diagnostics.Trace.WriteLine("[WEB] Navigated");
        }

        /// <summary>
        /// Each member's ToString() is the JavaScript function name passed to InvokeScript, so a
        /// member name must match the name of an injected function.
        /// </summary>
        public enum FuncNames
        {
            getSelectedOptionName,
            getSelectableOptions,
            selectOptionByName,
            submitForm,
            testFunc
        }

        /// <summary>
        /// The helper functions live only in the currently loaded document, so each new page needs
        /// them injected again, which DocumentCompleted does.
        /// </summary>
        void InjectScript()
        {
            if (_browser == null)
            { 
                return;
            }

            HtmlDocument doc = _browser.Document;


            // Returns the text of the selected option, or null when no element has that id.
            string script1 = @"function getSelectedOptionName(selectId) {
                                    var selectElement = document.getElementById(selectId);
                                    if (selectElement) {
                                        var selectedOption = selectElement.options[selectElement.selectedIndex];
                                        return selectedOption.text;
                                    } else {
                                        // console.error('Select element with ID ""${selectId}"" not found.');
                                        return null;
                                    }
                                }
                                ";

            InjectScript(doc, script1);

            // Returns an array of {value, text} pairs for the options that are not disabled, or an
            // empty array when the element is missing.
            string script2 = @"function getSelectableOptions(selectId) {
                                    var selectElement = document.getElementById(selectId);
                                    if (selectElement) {
                                        var options = selectElement.options;
                                        var selectableOptions = [];
                                        for (var i = 0; i < options.length; i++) {
                                            if (!options[i].disabled) {
                                                selectableOptions.push({ value: options[i].value, text: options[i].text });
                                            }
                                        }
                                        return selectableOptions;
                                    } else {
                                        // console.error(`Select element with ID ""${selectId}"" not found.`);
                                        return [];
                                    }
                                }
                                ";
            InjectScript(doc, script2);

            // Selects the first option whose text equals optionName exactly. It returns undefined
            // in every case, so callers get no sign of whether a match was found.
            string script3 = @"function selectOptionByName(selectId, optionName) {
                                
                                    var selectElement = document.getElementById(selectId);
                                    if (selectElement) {
                                
                                        var options = selectElement.options;
                                        for (var i = 0; i < options.length; i++) {
                               
                                            if (options[i].text === optionName) {
                                                options[i].selected = true;
                                                return;
                                            }
                                        }
                                        // console.error(`Option with name ""${optionName}"" not found.`);
                                    } else {
                                        // console.error(`Select element with ID ""${selectId}"" not found.`);
                                    }
                                }
                                ";
            InjectScript(doc, script3);

            // Echoes its argument, which lets a caller confirm that injection worked.
            string script4 = @"function testFunc(testMsg) { return testMsg; }";
            InjectScript(doc, script4);

        }

        public bool IsTryConnect()
        {
            return _tryConnect;
        }

        /// <summary>
        /// A pending load overrides the stored flag, so a page that is still loading never counts
        /// as connected.
        /// </summary>
        public bool IsConnected()
        {
            if (IsTryConnect())
            {
                return false;
            }

            return _isConnected;
        }

        /// <summary>
        /// Needs both the title marker and a closing html tag in the document text, so text that
        /// lacks the closing tag does not qualify.
        /// </summary>
        public bool IsCameraConfigPage()
        {
            if (_browser != null)
            {
                string docText = _browser.DocumentText;
                if (docText != null)
                {
                    if (docText.Contains("<title>SB Admin - disp</title>") && docText.Contains("</html>"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Both flags are cleared first, so a finished page that is not the config page leaves the
        /// util neither trying nor connected, and the manager's ping loop may load the URL again.
        /// On a match the order is: hook window errors, mark connected, inject helpers, then raise
        /// DocumentCompleted, so subscribers can already call the scripts.
        /// </summary>
        void _browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _tryConnect  = false;
            _isConnected = false;

            if (!IsCameraConfigPage())
            {
                if (DocumentError != null)
                {
                    DocumentError(this, null);
                }
                return;
            }

            var browser = (System.Windows.Forms.WebBrowser)sender;

            browser.Document.Window.Error += Window_Error;
            _isConnected = true;
            InjectScript();

            if (DocumentCompleted != null)
            {
                DocumentCompleted(this, e);
            }
        }
        /// <summary>
        /// Marking the error handled keeps script errors on the loaded page from showing a dialog.
        /// </summary>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Takes the document's first head element and appends a script element whose text is set
        /// through the "text" attribute, so the browser runs the function definitions.
        /// </summary>
        void InjectScript(HtmlDocument doc, string script)
        {
            // Inject your custom script into the page
            HtmlElement head = doc.GetElementsByTagName("head")[0];
            HtmlElement scriptEl = doc.CreateElement("script");
            scriptEl.SetAttribute("text", script);
            head.AppendChild(scriptEl);

        }

        /// <summary>
        /// Returns null without calling anything while the document is not fully loaded; otherwise
        /// it returns the script's result as the browser passes it back.
        /// </summary>
        public object CallScript(FuncNames funcName)
        {
            object val = null;
            if (_browser.ReadyState == WebBrowserReadyState.Complete)
            {
                val = _browser.Document.InvokeScript(funcName.ToString());
            }

            return val;
        }

        public object CallScript(FuncNames funcName, object[] args)
        {
            object val = null;
            if (_browser.ReadyState == WebBrowserReadyState.Complete)
            {
                val =  _browser.Document.InvokeScript(funcName.ToString(), args);
            }

            return val;
        }

        /// <summary>
        /// Invokes submit on each form in the current document; the manager checks for the config
        /// page before calling this.
        /// </summary>
        public void Submit() // call form submit.
        {
            foreach (HtmlElement form in _browser.Document.Forms)
            {
                form.InvokeMember("submit");
            }
        }

    }
}
