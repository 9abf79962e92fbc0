/*
 * Controls a page through Selenium and a Microsoft Edge WebDriver instead of an embedded browser.
 * OpenUrl starts the driver on first use and navigates to the address, and FindElement wraps a
 * page element by id so that the select helpers can read or change it. Most methods catch every
 * exception, store its text in LastError and return null, an empty list or false, so callers must
 * check results and LastError rather than expect exceptions. Close quits the driver, so the next
 * OpenUrl starts a fresh one.
 */
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Support.Events;
using OpenQA.Selenium.Support.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace WebControlLib
{
    public class WebControlUtil
    {
        private EdgeDriver _driver = null;

        public void Init() { }
        /// <summary>
        /// Wraps a located element and builds a Selenium SelectElement for it the first time one is
        /// requested.
        /// </summary>
        public class WebElement
        {
            public WebElement(OpenQA.Selenium.IWebElement element) { Element = element; }
            private OpenQA.Selenium.Support.UI.SelectElement _selectElement = null;
            internal OpenQA.Selenium.IWebElement             Element { get; set; }

            /// <summary>
            /// The SelectElement constructor throws for an element that is not a select; the
            /// exception is swallowed and null is returned. Because the cache stays null,
            /// construction is tried again on the next call.
            /// </summary>
            public SelectElement GetSelectElement()
            {
                if(_selectElement==null && Element!=null)
                {
                    try
                    {
                        _selectElement = new SelectElement(Element);
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }
                return _selectElement;
            }
        }
        /// <summary>
        /// Selenium throws when no element has the id, and a call made before OpenUrl fails on the
        /// null driver; both cases end with LastError set and a null result.
        /// </summary>
        public WebElement FindElement(string targetId)
        {
            WebElement rtnElement = null;
            try
            {
                OpenQA.Selenium.IWebElement element = _driver.FindElement(OpenQA.Selenium.By.Id(targetId));
                if (element != null)
                {
                    rtnElement = new WebElement(element);
                }
            }
            catch (Exception ex)
            {
                LastError = ex.ToString();
            }

            return rtnElement;
        }
        /// <summary>
        /// Lists every option's visible text in page order, disabled ones included. It returns an
        /// empty list before OpenUrl or when the wrapper is null.
        /// </summary>
        public List<string> GetSelectOptions(WebElement selectElement)
        {
            List<string> options = new List<string>();

            if (_driver != null)
            {

                try
                {
                    if (selectElement != null && selectElement.Element != null)
                    {
                        var optionElements = selectElement.Element.FindElements(OpenQA.Selenium.By.TagName("option"));
                        if (optionElements != null)
                        {
                            foreach (var opt in optionElements)
                            {
                                options.Add(opt.Text);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LastError = ex.ToString();
                }
            }

            return options;
        }

        /// <summary>
        /// Returns null when the element is not a select or when the driver call throws.
        /// </summary>
        public string GetSelectedOption(WebElement select)
        {
            string selected = null;
            try
            {
                if (select != null && select.GetSelectElement() != null)
                {
                    selected = select.GetSelectElement().SelectedOption.Text;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.ToString();
            }

            return selected;
        }

        /// <summary>
        /// SelectByText needs an exact match on the visible text; a missing option throws inside,
        /// the error is recorded in LastError, and the selection stays as it was.
        /// </summary>
        public void SetSelectOption(WebElement select, string optionText)
        {
            try
            {
                if (select != null && select.GetSelectElement() != null)
                {
                    select.GetSelectElement().SelectByText(optionText);
                }
            }
            catch (Exception ex)
            {
                LastError = ex.ToString();
            }
        }


        /// <summary>
        /// Submits only the first form element that Selenium finds on the page.
        /// </summary>
        public void Submit()
        {
            // click submit
            // Submit the form 
            if (_driver != null)
            {

                try
                {
                    var element = _driver.FindElement(OpenQA.Selenium.By.TagName("form"));
                    if (element != null)
                    {
                        element.Submit();
                    }
                }
                catch (Exception ex)
                {
                    LastError = ex.ToString();
                }
            }
        }



        /// <summary>
        /// A diagnostic: for seven fixed element ids it writes each option's text to the trace
        /// output as "[SELECT] id=option".
        /// </summary>
        public void Test()
        {
            List<string> items = new List<string>();

            items.Add("input-flip");
            items.Add("input-mirror");
            items.Add("input-brightness");
            items.Add("input-activevi");
            items.Add("input-ctrg-shading");
            items.Add("input-ctrg-sense");
            items.Add("input-showgrid");

            foreach (string item in items)
            {
                WebElement select = FindElement(item);

                List<string> opts = GetSelectOptions(select);

                foreach (string opt in opts)
                {
                    Trace.WriteLine("[SELECT] " + item + "=" + opt);
                }
            }

        }

        /// <summary>
        /// Holds the text of the most recent caught exception; later successful calls do not clear
        /// it.
        /// </summary>
        public string LastError = null;



        public bool OpenUrl(string address)
        {
            bool ret = false;

            if (_driver == null)
            {
                EdgeDriverService driverService = EdgeDriverService.CreateDefaultService();
                EdgeOptions       options       = new EdgeOptions();

                _driver = new EdgeDriver(driverService, options);
            }


            try
            {

                if (!address.StartsWith("http"))
                {
                    address = "http://" + address;
                }

                _driver.Url = address;
                ret = true;
            }
            catch (Exception ex)
            {
                LastError = ex.ToString();
            }
            finally
            {
            }
            return ret;
        }

        /// <summary>
        /// If Quit throws, the field keeps the driver and the error goes to LastError.
        /// </summary>
        public void Close()
        {
            if (_driver != null)
            {
                try
                {
                    _driver.Quit();
                    _driver = null;
                }
                catch (Exception ex)
                {
                    LastError = ex.ToString();
                }
            }
        }

    }
}
