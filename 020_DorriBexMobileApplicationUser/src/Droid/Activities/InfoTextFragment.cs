/*
 * Shows a page of static text loaded from an XML resource embedded in the app assembly. The
 * resource is chosen by the name passed in the arguments, the UI culture and the user's country.
 * OnCreateView reads the arguments, LoadResource finds and reads the best-matching resource, and
 * LoadData turns each child of the root info element into a typed model added to the adapter in
 * document order. Tapping a row, or a paragraph or h3 heading that has a link, hands its phone
 * number, email or link to another app through an intent. TermsAccept reports acceptance to the
 * API on a background thread and, on success, updates the stored user details and navigates home.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities
{
    public class InfoTextFragment : FragmentBase
    {
        private InfoTextAdapter _adapter;

        [Inject]
        protected readonly IServiceScopeFactory _factory;

        [Inject]
        protected readonly IClock _clock;

        private RecyclerView _recyclerView;
        private Button _acceptButton;

        [Inject]
        private readonly IProgressViewFactory _progressViewFactory;

        [Inject]
        private readonly IApiService _apiService;

        [Inject]
        private readonly IResultProcessorProvider _resultProcessorProvider;

        [Inject]
        private readonly IUserManager _userManager;

        public static int LayoutResource = Resource.Layout.infotextfragment;

        public override PageEnum TabSelected
        {
            get { return PageEnum.Default; }
        }

        /// <summary>
        /// Stores the resource name and title in the bundle under the keys OnCreateView reads back,
        /// and returns this so creation and arguments can be chained.
        /// </summary>
        public InfoTextFragment Arguments_Create(string resource, string title, bool isTerms)
        {
            var bundle = new Bundle();
            bundle.PutString("_resource", resource);
            bundle.PutString("_title", title);
            Arguments = bundle;

            return this;
        }

        private string _resource = "";
        private string _title = "";

        public InfoTextFragment() : base()
        {
        }

        /// <summary>
        /// OnResume runs after OnCreateView, so _title from the arguments is already set when the
        /// toolbar heading is written.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            _toolBarProvider?.Heading_Set(_title);
            _toolBarProvider?.HeadingSub_Set(String.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));

            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);

            // Attached here and detached in OnPause, keeping one subscription per resume.
            _acceptButton.Click += _acceptButton_Click;
            _acceptButton.Text = _localisationRepository.Terms_Accept_Button;
        }

        public override void OnPause()
        {
            base.OnPause();
            _acceptButton.Click -= _acceptButton_Click;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Arguments are read before LoadResource runs, because it builds the resource prefix
            // from _resource; a missing key leaves an empty string.
            if (Arguments != null)
            {
                _resource = Arguments.GetString("_resource") ?? "";
                _title = Arguments.GetString("_title") ?? "";
            }

            var rootView = LoadViews(inflater, container);

            _recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            _recyclerView.SetItemAnimator(new DefaultItemAnimator());

            var xml = LoadResource();
            // The adapter must exist before LoadData, which adds items straight into it.
            _adapter = new InfoTextAdapter((item) => OnItemClick(item));
            LoadData(xml);
            _recyclerView.SetAdapter(_adapter);

            UpdateView();

            return rootView;
        }

        private void _acceptButton_Click(object? sender, EventArgs e)
        {
            TermsAccept();
        }

        private void UpdateView()
        {
            _acceptButton.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Rows are checked first, and a row's phone takes priority over its email, so a row with
        /// both opens the dialer, not a mail app. Paragraphs and h3 headings open their link with a
        /// view intent. h1 and h2 items, and items whose values are empty, do nothing.
        /// </summary>
        private void OnItemClick(InfoTextModelBase item)
        {
            var row = item as InfoTextRowModel;
            if (row != null)
            {
                if (!String.IsNullOrEmpty(row.Phone))
                {
                    // ActionDial only opens the dialer with the number filled in; the user still
                    // places the call.
                    var uri = Android.Net.Uri.Parse("tel:" + row.Phone);
                    Intent intent = new Intent(Intent.ActionDial);
                    intent.SetData(uri);
                    StartActivity(intent);
                }
                else if (!String.IsNullOrEmpty(row.Email))
                {
                    var uri = Android.Net.Uri.Parse("mailto:" + row.Email);
                    // ActionSendto with a mailto URI is handled by mail apps.
                    Intent intent = new Intent(Intent.ActionSendto);
                    intent.SetData(uri);
                    StartActivity(intent);
                }
            }
            else
            {
                var p = item as InfoTextPModel;
                if (p != null)
                {
                    if (!String.IsNullOrEmpty(p.Link))
                    {
                        var uri = Android.Net.Uri.Parse(p.Link);
                        Intent intent = new Intent(Intent.ActionView);
                        intent.SetData(uri);
                        StartActivity(intent);
                    }
                }
                else
                {
                    var h3 = item as InfoTextH3Model;
                    if (h3 != null)
                    {
                        if (!String.IsNullOrEmpty(h3.Link))
                        {
                            var uri = Android.Net.Uri.Parse(h3.Link);
                            Intent intent = new Intent(Intent.ActionView);
                            intent.SetData(uri);
                            StartActivity(intent);
                        }
                    }                    
                }
            }
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {

            var rootView = inflater!.Inflate(LayoutResource, container, false);
            LoadViews(rootView);

            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.listview);
           _acceptButton = rootView.FindViewById<Button>(Resource.Id.acceptButton);
        }

        private void LoadData(string xml)
        {
            if (!string.IsNullOrEmpty(xml))
            {
                var xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.ConformanceLevel = ConformanceLevel.Fragment;

                var xpathDocument = new System.Xml.XPath.XPathDocument(XmlReader.Create(new StringReader(xml), xmlReaderSettings));
                var copyNavigator = xpathDocument.CreateNavigator();
                var expression = copyNavigator.Compile("/info/*");

                foreach (System.Xml.XPath.XPathNavigator node in copyNavigator.Select(expression))
                {
                    // Element names are matched case-sensitively and unknown names are skipped.
                    // node.Value is the joined text of the element and all its descendants.
                    if (node.Name == "h1")
                    {
                        var item = new InfoTextH1Model();
                        item.Text = node.Value;
                        _adapter.AddItem(item);
                    }
                    else if (node.Name == "h2")
                    {
                        var item = new InfoTextH2Model();
                        item.Text = node.Value;
                        // GetAttribute returns an empty string when the attribute is absent, so
                        // prefix, link, email and phone default to empty, and the click checks
                        // treat them as unset.
                        item.LeftText = node.GetAttribute("prefix", "");
                        _adapter.AddItem(item);
                    }
                    if (node.Name == "h3")
                    {
                        var item = new InfoTextH3Model();
                        item.Text = node.Value;
                        item.Link = node.GetAttribute("link", "");
                        _adapter.AddItem(item);
                    }
                    if (node.Name == "p")
                    {
                        var item = new InfoTextPModel();
                        item.Text = node.Value;
                        item.Link = node.GetAttribute("link", "");
                        _adapter.AddItem(item);
                    }
                    if (node.Name == "row")
                    {
                        var item = new InfoTextRowModel();
                        // Within a row, col1 fills the left text and col2 the right text plus its
                        // email and phone attributes. A repeated col element overwrites the
                        // earlier value, and other children are ignored.
                        foreach (System.Xml.XPath.XPathNavigator childnode in node.SelectChildren(System.Xml.XPath.XPathNodeType.Element))
                        {
                            if (childnode.Name == "col1")
                            {
                                item.LeftText = childnode.Value;
                            }
                            else if (childnode.Name == "col2")
                            {
                                item.RightText = childnode.Value;
                                item.Email = childnode.GetAttribute("email", "");
                                item.Phone = childnode.GetAttribute("phone", "");
                            }
                        }
                        _adapter.AddItem(item);
                    }
                }
            }
        }

        private string LoadResource()
        {
            var assembly = typeof(DorriBexApp).Assembly;
            // Every manifest resource whose name starts with this prefix is a candidate; the rest
            // of its name, after one leading dot, is split on dots.
            var resourceFolder = assembly.GetName().Name + ".StaticText." + _resource;

            var resources = assembly.GetManifestResourceNames();
            Dictionary<string, string> resourceMap = new Dictionary<string, string>();

            foreach (var resource in resources)
            {
                if (resource.StartsWith(resourceFolder))
                {
                    var s = resource.Substring(resourceFolder.Length);

                    if (s.StartsWith(".")) s = s.Substring(1);

                    var resource1 = s.Split('.');

                    // With the prefix "App.StaticText.Terms", "App.StaticText.Terms.en-US.xml"
                    // leaves "en-US.xml", which has two parts and gives the key "EN-US".
                    // "App.StaticText.Terms.en.usa.xml" has three parts and gives "EN.USA". Other
                    // part counts are ignored, and a later resource with the same key replaces an
                    // earlier one.
                    if (resource1.Count() == 2)
                    {
                        resourceMap[resource1[0].ToUpper() ?? ""] = resource;
                    }
                    if (resource1.Count() == 3)
                    {
                        resourceMap[resource1[0].ToUpper() + "." + resource1[1].ToUpper()] = resource;
                    }
                }
            }

            var currentCulture = System.Globalization.CultureInfo.CurrentUICulture;
            string hitResource = "";
            string countryCode = "";

            // Countries other than these three leave the code empty, so the first three candidates
            // end in a bare dot.
            if (_settingsRepository.User_Country == CountryEnum.USA)
            {
                countryCode = "USA";
            }
            else if (_settingsRepository.User_Country == CountryEnum.Canada)
            {
                countryCode = "CANADA";
            }
            else if (_settingsRepository.User_Country == CountryEnum.Australia)
            {
                countryCode = "AUSTRALIA";
            }

            // Candidates are tried from most to least specific, country-qualified ones before
            // plain ones. For the UI culture fr-CA and a Canadian user, the order is FR-CA.CANADA,
            // FR.CANADA, EN.CANADA, FR-CA, FR, EN.
            List<String> cultureList = new List<String>()
            {
                currentCulture.Name.ToUpper() + "." + countryCode,
                currentCulture.TwoLetterISOLanguageName.ToUpper() + "." +  countryCode,
                "EN." + countryCode
            };

            cultureList.Add(currentCulture.Name.ToUpper() ?? "");
            cultureList.Add(currentCulture.TwoLetterISOLanguageName.ToUpper() ?? "");
            cultureList.Add("EN");

            foreach (var culture in cultureList)
            {
                if (resourceMap.TryGetValue(culture, out hitResource))
                {
                    break;
                }
            }

            // TryGetValue sets hitResource to null on a miss, so it is null only when no candidate
            // matched. In that case, or when the stream is null, the method returns an empty
            // string and LoadData adds nothing.
            if (hitResource != null)
            {
                using (Stream stream = assembly.GetManifestResourceStream(hitResource))
                {
                    if (stream != null)
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// The progress view is shown before the work moves to a background thread, and the finally
        /// block dismisses it on every path, including the early return and exceptions.
        /// </summary>
        private void TermsAccept()
        {
            var progress = _progressViewFactory.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
            progress.Show();

            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    HttpCallMobileResult<UserTermsAcceptedResponse> result;
                    // The API call and the result processing run inside an AppMinExecTime scope
                    // created with RelativeTimesMs._1Second.
                    using (var _ = new AppMinExecTime(RelativeTimesMs._1Second))
                    {
                        result = await _apiService.UserTermsAccepted();
                        // When the result processor returns false, the method stops here and the
                        // user stays on this page; the progress view is still dismissed.
                        if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        {
                            return;
                        }
                    }

                    // The user-details update and navigation run back on the UI thread. The
                    // null-forgiving Response relies on a result that passed processing carrying a
                    // response.
                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        _userManager.UserDetails_Update(result.Response!.UserDetails);
                        _navigationProvider?.Navigate_Home();
                    });
                }
                finally
                {
                    progress.Dismiss();
                }
            }
            );
        }
    }
}
