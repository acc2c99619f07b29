/*
 * Builds the whole control tree of the system-wide settings page in code, starting when
 * FrameworkInitialize calls __BuildControlTree. That method writes the HTML shell around one
 * server form, and the form gets a tab strip, a multi-page of seven page views, two save buttons,
 * a validation summary and five regex validators. Each __BuildControl method creates one control,
 * stores it in the matching field of the base page class so the code-behind can read and set it,
 * applies skin and properties, and appends its children in render order through the AddParsed
 * helpers. The Browser Extension view also holds a grid whose template cells are filled by
 * DataBinding handlers, and a per-row action menu whose click is handled in the base class.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace ASP
{
    public partial class preferences_default_aspx : global::preferences_default
    {
        /// <summary>
        /// Hands a built control to the container through IParserAccessor, the same path the page
        /// parser uses. Each call appends after what was added before, so the order of calls here
        /// is the order in which the children render.
        /// </summary>
        private static void AddParsed(Control container, object child)
        {
            ((IParserAccessor)container).AddParsedSubObject(child);
        }

        /// <summary>
        /// Wraps static markup in a LiteralControl before adding it. Overload resolution picks this
        /// version whenever the argument's static type is string.
        /// </summary>
        private static void AddParsed(Control container, string text)
        {
            ((IParserAccessor)container).AddParsedSubObject(new LiteralControl(text));
        }

        /// <summary>
        /// Adds a mixed run of markup and controls in the order given. Because params object[]
        /// loses the static type, each element is sent again to the right overload by its runtime
        /// type.
        /// </summary>
        private static void AddParsed(Control container, params object[] children)
        {
            foreach (object child in children)
            {
                // A string is wrapped so that it reaches the container as a LiteralControl rather
                // than as a bare string object; everything else is added as is.
                if (child is string)
                    AddParsed(container, (string)child);
                else
                    AddParsed(container, child);
            }
        }

        /// <summary>
        /// Warning icon placed beside the notice about administrator-applied settings. AbsBottom
        /// lines the image's bottom up with the lowest element on the text line.
        /// </summary>
        private System.Web.UI.WebControls.Image __BuildControlImage5()
        {
            System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
            // Stores the new control in the page field before configuring it, so the code-behind
            // can reach it by name; the other __BuildControl methods follow the same pattern.
            Image5 = image;
            // The skin is applied before the explicit property assignments below, so any value set
            // afterwards overrides the matching skin property. The other builders that call
            // ApplyStyleSheetSkin keep the same order.
            image.ApplyStyleSheetSkin(this);
            image.ID = "Image5";
            image.ImageUrl = "~/images/red-info-16.png";
            image.ImageAlign = System.Web.UI.WebControls.ImageAlign.AbsBottom;
            return image;
        }

        /// <summary>
        /// Notice panel placed inside the Browser Extension view. It starts hidden; setting Visible
        /// to true shows a line break, the warning image and the message.
        /// </summary>
        private HtmlGenericControl __BuildControlBrowserSystemSettingsApplied()
        {
            HtmlGenericControl div = new HtmlGenericControl("div");
            BrowserSystemSettingsApplied = div;
            div.ID = "BrowserSystemSettingsApplied";
            div.Visible = false;

            AddParsed(div, "\r\n                                            <br />\r\n                                            ");
            AddParsed(div, __BuildControlImage5());
            AddParsed(div, " Some settings here have by configured by your Passwordstate Security Administrator(s)\r\n                                         ");
            return div;
        }

        /// <summary>
        /// Entry box for a new browser extension base URL. MaxLength 1000 caps what the browser
        /// lets the user type, and AutoPostBack false keeps typing from posting the page.
        /// </summary>
        private TextBox __BuildControlURL()
        {
            TextBox textBox = new TextBox();
            URL = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "URL";
            textBox.Width = Unit.Pixel(330);
            textBox.MaxLength = 1000;
            textBox.AutoPostBack = false;
            return textBox;
        }

        /// <summary>
        /// Add button for the URL list. CausesValidation is false so that the hidden regex
        /// validators for the mobile, TOTP and HOTP fields on other tabs cannot block adding a URL.
        /// </summary>
        private LinkButton __BuildControlAddButton()
        {
            LinkButton button = new LinkButton();
            AddButton = button;
            button.ApplyStyleSheetSkin(this);
            button.ID = "AddButton";
            button.CssClass = "stLink2";
            button.CausesValidation = false;
            button.Text = "Add";
            return button;
        }

        /// <summary>
        /// Hidden column carrying each row's SettingID. DataType short matches the Convert.ToInt16
        /// used when a row is deleted, and the same field is listed in the grid's DataKeyNames.
        /// </summary>
        private GridTemplateColumn BuildSettingIdColumn()
        {
            GridTemplateColumn column = new GridTemplateColumn();
            // The template builder calls BuildSettingIdTemplate once per row to create that row's
            // cell contents.
            column.ItemTemplate = new CompiledBindableTemplateBuilder(BuildSettingIdTemplate, null);
            column.DataField = "SettingID";
            column.UniqueName = "SettingID";
            column.SortExpression = "SettingID";
            column.HeaderText = "SettingID";
            column.DataType = typeof(short);
            column.Visible = false;
            return column;
        }

        /// <summary>
        /// Puts one data-bound literal into the cell. It has one static slot, left unset, and one
        /// data slot, so the rendered text is just the bound SettingID.
        /// </summary>
        private void BuildSettingIdTemplate(Control container)
        {
            DataBoundLiteralControl literal = new DataBoundLiteralControl(1, 1);
            literal.TemplateControl = this;
            // The value is filled in while the row is data-bound, through BindSettingId.
            literal.DataBinding += BindSettingId;
            AddParsed(container, literal);
        }

        /// <summary>
        /// Runs during row data binding. Eval reads SettingID from the current data item, and the
        /// culture-aware conversion turns a value such as 42 into "42" for the literal's only data
        /// slot.
        /// </summary>
        public void BindSettingId(object sender, EventArgs e)
        {
            DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
            literal.SetDataBoundString(0, Convert.ToString(Eval("SettingID"), CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Fixed 60-pixel column holding the per-row actions menu. It has no DataField, and
        /// filtering is switched off for it.
        /// </summary>
        private GridTemplateColumn BuildActionsColumn()
        {
            GridTemplateColumn column = new GridTemplateColumn();
            column.ItemTemplate = new CompiledBindableTemplateBuilder(BuildActionsTemplate, null);
            column.UniqueName = "ActionsColumn";
            column.HeaderText = "Actions";
            column.AllowFiltering = false;
            column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            column.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
            column.HeaderStyle.Width = Unit.Pixel(60);
            column.ItemStyle.Width = Unit.Pixel(60);
            return column;
        }

        /// <summary>
        /// Each row gets its own menu instance, surrounded by whitespace literals.
        /// </summary>
        private void BuildActionsTemplate(Control container)
        {
            AddParsed(container, "\r\n                                                ");
            AddParsed(container, BuildActionsMenu());
            AddParsed(container, "\r\n                                                            ");
        }

        /// <summary>
        /// Builds one row's action menu. Every row's menu carries the ID RadMenu1, but the grid row
        /// acts as naming container, so the rendered IDs stay distinct and RadMenu1_ItemClick can
        /// find its row through NamingContainer.
        /// </summary>
        private RadMenu BuildActionsMenu()
        {
            RadMenu menu = new RadMenu();
            menu.TemplateControl = this;
            menu.ApplyStyleSheetSkin(this);
            menu.ID = "RadMenu1";
            menu.Skin = "Metro";
            ((IAttributeAccessor)menu).SetAttribute("style", "padding-left: 15px; z-index: 10;");
            // Name of the client-side function that runs before an item click is processed.
            menu.OnClientItemClicking = "onGridMenuClicked1";
            // The transparent colors let the menu blend into the row instead of drawing its own
            // border, background or text color.
            menu.BorderColor = System.Drawing.Color.Transparent;
            menu.BackColor = System.Drawing.Color.Transparent;
            menu.ForeColor = System.Drawing.Color.Transparent;
            // ClickToOpen makes the submenu open on click rather than on hover, and the 1 ms
            // animations make opening and closing practically instant.
            menu.ClickToOpen = true;
            menu.ExpandAnimation.Duration = 1;
            menu.CollapseAnimation.Duration = 1;
            ((IAttributeAccessor)menu).SetAttribute("Value", "RootMenu");
            menu.Items.Add(BuildActionsRootItem());
            // Server-side click handler; only items that post back reach it.
            menu.ItemClick += RadMenu1_ItemClick;
            return menu;
        }

        /// <summary>
        /// Root item shown as the action icon, with separate hover and expanded images. PostBack
        /// false means clicking it only opens the submenu in the browser, so the server handler is
        /// reached only through child items.
        /// </summary>
        private RadMenuItem BuildActionsRootItem()
        {
            RadMenuItem item = new RadMenuItem();
            item.ApplyStyleSheetSkin(this);
            // Shifts the dropdown 2 px down and 1 px right of the icon.
            item.GroupSettings.OffsetY = 2;
            item.GroupSettings.OffsetX = 1;
            item.PostBack = false;
            ((IAttributeAccessor)item).SetAttribute("style", "height:18px; margin-top: -2px; cursor: pointer;");
            item.ImageUrl = "~/images/action3.png";
            item.HoveredImageUrl = "~/images/action3_hover.png";
            item.ExpandedImageUrl = "~/images/action3_expanded.png";
            item.Items.Add(BuildDeleteMenuItem());
            return item;
        }

        /// <summary>
        /// The only child item. RadMenuItem posts back by default, so choosing Delete raises
        /// RadMenu1_ItemClick for this row.
        /// </summary>
        private RadMenuItem BuildDeleteMenuItem()
        {
            RadMenuItem item = new RadMenuItem();
            item.ApplyStyleSheetSkin(this);
            item.FocusedCssClass = "BaseColor";
            item.Text = "Delete";
            item.ImageUrl = "~/images/black-delete-16.png";
            ((IAttributeAccessor)item).SetAttribute("style", "cursor: pointer;");
            return item;
        }

        /// <summary>
        /// Visible URL column. Sorting and filtering use the URL field, and the filter box is 565
        /// pixels wide.
        /// </summary>
        private GridTemplateColumn BuildUrlColumn()
        {
            GridTemplateColumn column = new GridTemplateColumn();
            column.ItemTemplate = new CompiledBindableTemplateBuilder(BuildUrlTemplate, null);
            column.UniqueName = "URL";
            column.DataField = "URL";
            column.SortExpression = "URL";
            column.HeaderText = "URL";
            column.HeaderStyle.HorizontalAlign = HorizontalAlign.Left;
            column.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
            column.FilterControlWidth = Unit.Pixel(565);
            return column;
        }

        /// <summary>
        /// Two static slots wrap one data slot. The literal renders static 0, then the bound URL,
        /// then static 1, so the URL sits between the two whitespace strings.
        /// </summary>
        private void BuildUrlTemplate(Control container)
        {
            DataBoundLiteralControl literal = new DataBoundLiteralControl(2, 1);
            literal.TemplateControl = this;
            literal.SetStaticString(0, "\r\n                                                    ");
            literal.SetStaticString(1, "\r\n                                                    ");
            literal.DataBinding += BindUrl;
            AddParsed(container, literal);
        }

        /// <summary>
        /// Fills the URL cell during row binding. The first lookup reads URL from the row's
        /// DataItem only to test whether it is empty. The displayed text comes from Eval and is
        /// HTML-encoded, so a URL such as a&amp;b is written as a&amp;amp;b.
        /// </summary>
        public void BindUrl(object sender, EventArgs e)
        {
            DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
            GridItem item = (GridItem)literal.BindingContainer;
            string encodedUrl = HttpUtility.HtmlEncode(DataBinder.Eval(item.DataItem, "URL").ToString());
            // A DBNull or empty URL gives "" from ToString, and then the cell gets a non-breaking
            // space instead of being left empty.
            string text = string.IsNullOrEmpty(encodedUrl) ? "&nbsp;" : HttpUtility.HtmlEncode(Eval("URL").ToString());
            literal.SetDataBoundString(0, text);
        }

        /// <summary>
        /// The column order here is the display order: hidden SettingID, then Actions, then URL.
        /// </summary>
        private void BuildGridColumns(GridColumnCollection columns)
        {
            columns.Add(BuildSettingIdColumn());
            columns.Add(BuildActionsColumn());
            columns.Add(BuildUrlColumn());
        }

        /// <summary>
        /// Grid listing the stored browser extension URLs. It shows 10 rows per page with
        /// Next/Previous paging, can be sorted and filtered by column, and uses the hand-built
        /// columns below because AutoGenerateColumns is off.
        /// </summary>
        private RadGrid __BuildControlRadGrid1()
        {
            RadGrid grid = new RadGrid();
            RadGrid1 = grid;
            grid.ApplyStyleSheetSkin(this);
            grid.ID = "RadGrid1";
            grid.AllowPaging = true;
            grid.AllowSorting = true;
            grid.Skin = "Metro";
            grid.AutoGenerateColumns = false;
            ((IAttributeAccessor)grid).SetAttribute("AllowColumnResize", "True");
            grid.ShowHeader = true;
            grid.AllowFilteringByColumn = true;
            grid.PageSize = 10;
            grid.ShowStatusBar = true;
            grid.EnableLinqExpressions = false;

            GridTableView tableView = grid.MasterTableView;
            // Both keys are kept for every row on the server and in the browser.
            // RadMenu1_ItemClick reads SettingID from DataKeyValues by row index, so deletion
            // depends on SettingID staying in this list.
            tableView.DataKeyNames = new string[] { "SettingID", "URL" };
            tableView.ClientDataKeyNames = new string[] { "SettingID", "URL" };
            tableView.PagerStyle.Mode = GridPagerMode.NextPrev;
            BuildGridColumns(tableView.Columns);

            // Makes the column filters ignore case, so a filter of DOMAIN also matches domain.
            grid.GroupingSettings.CaseSensitive = false;

            GridClientSettings clientSettings = grid.ClientSettings;
            clientSettings.AllowColumnsReorder = true;
            // Columns may be dragged into a new order, but the reorder is applied through a
            // postback rather than in the browser alone.
            clientSettings.ReorderColumnsOnClient = false;
            clientSettings.ColumnsReorderMethod = GridClientSettings.GridColumnsReorderMethod.Reorder;
            clientSettings.EnableRowHoverStyle = true;
            // Rows cannot be selected; only the hover style is shown.
            clientSettings.Selecting.AllowRowSelect = false;
            clientSettings.Resizing.AllowResizeToFit = true;
            clientSettings.Resizing.AllowColumnResize = true;
            clientSettings.Resizing.AllowRowResize = false;
            clientSettings.Resizing.ResizeGridOnColumnResize = false;
            clientSettings.Resizing.ClipCellContentOnResize = false;
            clientSettings.Resizing.EnableRealTimeResize = false;

            // Filter menu in the same Metro skin; it collapses with a 200 ms ease-out animation.
            GridFilterMenu filterMenu = grid.FilterMenu;
            filterMenu.Skin = "Metro";
            filterMenu.EnableTheming = true;
            filterMenu.CollapseAnimation.Type = AnimationType.OutQuint;
            filterMenu.CollapseAnimation.Duration = 200;
            return grid;
        }

        /// <summary>
        /// Browser Extension tab: the logo panel, the auto-logout choices, the administrator
        /// notice, the URL entry with its Add button, and the URL grid, all inside one padded div.
        /// </summary>
        private RadPageView __BuildControlBrowserExtensionPage()
        {
            RadPageView pageView = new RadPageView();
            BrowserExtensionPage = pageView;
            pageView.ApplyStyleSheetSkin(this);
            pageView.ID = "BrowserExtensionPage";

            AddParsed(pageView, "\r\n                            <div style=\"padding: 15px;\">\r\n                                ");
            AddParsed(pageView, __BuildControlDiv1());
            // The static markup between these controls comes from the page's resource text through
            // CreateResourceBasedLiteralControl instead of inline strings; the first two arguments
            // give an offset and a length into that resource.
            AddParsed(pageView, CreateResourceBasedLiteralControl(25207, 668, true));
            AddParsed(pageView, __BuildControlBEAutoLogoutAfterClose());
            AddParsed(pageView, "\r\n\r\n                                        <br />\r\n                                        <strong>Automatically log out of the Browser Extension when the browser has been idle for (x) minutes:</strong><br />\r\n                                        ");
            AddParsed(pageView, __BuildControlBEAutoLogoutIdle());
            AddParsed(pageView, " (Setting to 0 disables this feature)  \r\n                                        ");
            AddParsed(pageView, __BuildControlBrowserSystemSettingsApplied());
            AddParsed(pageView, CreateResourceBasedLiteralControl(25875, 540, true));
            AddParsed(pageView, __BuildControlURL());
            AddParsed(pageView, " \r\n                                        ");
            AddParsed(pageView, __BuildControlAddButton());
            AddParsed(pageView, "\r\n                                        <br />\r\n                                        Enter the base URL here e.g. mypasswordstate.domain.com\r\n                                        <br /><br />\r\n\r\n                                        ");
            AddParsed(pageView, __BuildControlRadGrid1());
            // Closes the padded div opened at the start of this view.
            AddParsed(pageView, "\r\n                                </fieldset>\r\n                                <br /><br />\r\n                            </div>\r\n                        ");
            return pageView;
        }

        /// <summary>
        /// Container whose views are switched by RadTabStrip1. Views are matched to tabs by
        /// position, so the seven views added here must stay in the same order as the seven tab
        /// titles. SelectedIndex 0 opens on the Home view.
        /// </summary>
        private RadMultiPage __BuildControlRadMultiPage1()
        {
            RadMultiPage multiPage = new RadMultiPage();
            RadMultiPage1 = multiPage;
            multiPage.ApplyStyleSheetSkin(this);
            multiPage.ID = "RadMultiPage1";
            multiPage.SelectedIndex = 0;
            multiPage.Width = Unit.Pixel(1095);
            multiPage.Height = Unit.Percentage(100);
            multiPage.CssClass = "multiPage";

            AddParsed(multiPage, "\r\n\r\n                        <!-- Beginning of Passwords Tab -->\r\n\r\n                            ");
            AddParsed(multiPage, __BuildControlHomePage());
            AddParsed(multiPage, "\r\n\r\n                        <!-- End of Passwords Tab -->\r\n\r\n                            <!-- Beginning of Hosts Tab -->\r\n                        ");
            AddParsed(multiPage, __BuildControlRemoteSessionLauncherPage());
            AddParsed(multiPage, "\r\n\r\n                        <!-- End of Hosts Tab -->\r\n\r\n                        <!-- Beginning of Miscellaneous Tab -->\r\n                            ");
            AddParsed(multiPage, __BuildControlMiscellaneousPage());
            AddParsed(multiPage, "\r\n\r\n                        <!-- End of Miscellaneous Tab -->\r\n\r\n                         <!-- Beginning of Color Theme Tab -->\r\n                            ");
            AddParsed(multiPage, __BuildControlColorThemePage());
            AddParsed(multiPage, "\r\n\r\n                        <!-- End of Color Theme Tab -->\r\n\r\n                        <!-- Beginning of Authentication Options Tab -->\r\n                        ");
            AddParsed(multiPage, __BuildControlAuthenticationOptionsPage());
            AddParsed(multiPage, "\r\n                        <!-- End of Authentication Options Tab -->\r\n\r\n                       <!-- Beginning of Mobile Access Options Tab -->\r\n\r\n                        ");
            AddParsed(multiPage, __BuildControlMobileAccessPage());
            AddParsed(multiPage, "\r\n\r\n                    <!-- End of Mobile Access Options Tab -->\r\n\r\n                    <!-- Beginning of Browser Extension Tab -->\r\n\r\n                        ");
            AddParsed(multiPage, __BuildControlBrowserExtensionPage());
            AddParsed(multiPage, "\r\n\r\n                    <!-- End of Browser Extension Tab -->                                              \r\n\r\n                        ");
            return multiPage;
        }

        /// <summary>
        /// Save button. Its client click returns the result of checkPageValid, so a false result
        /// from client validation cancels the postback.
        /// </summary>
        private LinkButton __BuildControlSaveButton()
        {
            LinkButton button = new LinkButton();
            SaveButton = button;
            button.ApplyStyleSheetSkin(this);
            button.ID = "SaveButton";
            button.CssClass = "stLink2";
            button.OnClientClick = "return checkPageValid()";
            button.Text = "Save";
            return button;
        }

        /// <summary>
        /// Same client guard as SaveButton; only the ID and the caption differ.
        /// </summary>
        private LinkButton __BuildControlSaveCloseButton()
        {
            LinkButton button = new LinkButton();
            SaveCloseButton = button;
            button.ApplyStyleSheetSkin(this);
            button.ID = "SaveCloseButton";
            button.CssClass = "stLink2";
            button.OnClientClick = "return checkPageValid()";
            button.Text = "Save & Close";
            return button;
        }

        private RegularExpressionValidator BuildHiddenValidator(string id, string controlToValidate, string expression, string errorMessage)
        {
            RegularExpressionValidator validator = new RegularExpressionValidator();
            validator.ApplyStyleSheetSkin(this);
            validator.ID = id;
            validator.ControlToValidate = controlToValidate;
            validator.Display = ValidatorDisplay.None;
            validator.ValidationExpression = expression;
            validator.ErrorMessage = errorMessage;
            return validator;
        }

        /// <summary>
        /// Checks MobileMaxRecords. It allows an optional plus sign, a first digit from 1 to 9,
        /// more digits, then an optional dot followed only by zeros, so 25, +25 and 25.00 pass
        /// while 0, 025 and -5 fail. Display None keeps the message out of the inline layout, so it
        /// appears only in ValidationSummary1.
        /// </summary>
        private RegularExpressionValidator __BuildControlRegularExpressionValidator1()
        {
            RegularExpressionValidator validator = new RegularExpressionValidator();
            RegularExpressionValidator1 = validator;
            validator.ApplyStyleSheetSkin(this);
            validator.ID = "RegularExpressionValidator1";
            validator.ControlToValidate = "MobileMaxRecords";
            validator.Display = ValidatorDisplay.None;
            validator.ValidationExpression = "^[+]?[1-9]\\d*\\.?[0]*$";
            validator.ErrorMessage = "Please enter a positive integer value for the number of search records to return";
            return validator;
        }

        /// <summary>
        /// Same shape as validator 1, applied to MobileAccessPin, except that the first digit may
        /// be 0, so 0000 and 0123 pass.
        /// </summary>
        private RegularExpressionValidator __BuildControlRegularExpressionValidator2()
        {
            RegularExpressionValidator validator = new RegularExpressionValidator();
            RegularExpressionValidator2 = validator;
            validator.ApplyStyleSheetSkin(this);
            validator.ID = "RegularExpressionValidator2";
            validator.ControlToValidate = "MobileAccessPin";
            validator.Display = ValidatorDisplay.None;
            validator.ValidationExpression = "^[+]?[0-9]\\d*\\.?[0]*$";
            validator.ErrorMessage = "Please enter a positive integer value for the Mobile Pin Number";
            return validator;
        }

        /// <summary>
        /// A RegularExpressionValidator accepts only a match that spans the whole input, so \b\d+\b
        /// requires TOTPClockDrift to be digits only: 30 passes, while "3 0" and -1 fail. This
        /// validator type does not check empty text.
        /// </summary>
        private RegularExpressionValidator __BuildControlRegularExpressionValidator3()
        {
            RegularExpressionValidator validator = new RegularExpressionValidator();
            RegularExpressionValidator3 = validator;
            validator.ApplyStyleSheetSkin(this);
            validator.ID = "RegularExpressionValidator3";
            validator.ControlToValidate = "TOTPClockDrift";
            validator.Display = ValidatorDisplay.None;
            validator.ValidationExpression = "\\b\\d+\\b";
            validator.ErrorMessage = "Please enter a positive integer value for the TOTP Clock Drift setting";
            return validator;
        }

        /// <summary>
        /// Same digits-only rule as validator 3, applied to TOTPTimeStep.
        /// </summary>
        private RegularExpressionValidator __BuildControlRegularExpressionValidator4()
        {
            RegularExpressionValidator validator = new RegularExpressionValidator();
            RegularExpressionValidator4 = validator;
            validator.ApplyStyleSheetSkin(this);
            validator.ID = "RegularExpressionValidator4";
            validator.ControlToValidate = "TOTPTimeStep";
            validator.Display = ValidatorDisplay.None;
            validator.ValidationExpression = "\\b\\d+\\b";
            validator.ErrorMessage = "Please enter a positive integer value for the TOTP Time Step setting";
            return validator;
        }

        /// <summary>
        /// Same digits-only rule, applied to HOTPUserCounter.
        /// </summary>
        private RegularExpressionValidator __BuildControlRegularExpressionValidator5()
        {
            RegularExpressionValidator validator = new RegularExpressionValidator();
            RegularExpressionValidator5 = validator;
            validator.ApplyStyleSheetSkin(this);
            validator.ID = "RegularExpressionValidator5";
            validator.ControlToValidate = "HOTPUserCounter";
            validator.Display = ValidatorDisplay.None;
            validator.ValidationExpression = "\\b\\d+\\b";
            validator.ErrorMessage = "Please enter a positive integer value for the HOTP Counter field";
            return validator;
        }

        /// <summary>
        /// Builds the control tree right after base initialization. Because of that, every field
        /// assigned by the builders is set before Page_Load runs, and the code-behind relies on
        /// this.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            __BuildControlTree(this);
        }

        /// <summary>
        /// Emits the HTML shell as literals around the single server form. checkPageValid calls the
        /// ASP.NET client function Page_ClientValidate when it exists as a function, otherwise the
        /// version on theForm, and the save buttons return its result.
        /// </summary>
        private void __BuildControlTree(preferences_default_aspx __ctrl)
        {
            AddParsed(__ctrl, "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <title>System Wide Settings</title>\r\n    <style type=\"text/css\">\r\n        .tabStrip a { display: inline-block; padding: 5px 10px; }\r\n        .tabStrip a.rtsSelected { font-weight: bold; }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        function checkPageValid() {\r\n            return typeof (Page_ClientValidate) == \"function\" ? Page_ClientValidate() : theForm.Page_ClientValidate();\r\n        }\r\n    </script>\r\n</head>\r\n<body>\r\n    ",
                __BuildControlform1(), "\r\n</body>\r\n</html>\r\n");
        }

        /// <summary>
        /// The form's child order is its render order: the tab strip, the views, the two save
        /// buttons, the summary, and then the five validators, whose Display of None leaves no
        /// visible inline text.
        /// </summary>
        private HtmlForm __BuildControlform1()
        {
            HtmlForm form = new HtmlForm();
            form1 = form;
            form.ID = "form1";
            AddParsed(form, "\r\n        ", __BuildControlRadTabStrip1(), "\r\n        ", __BuildControlRadMultiPage1(), "\r\n        ",
                __BuildControlSaveButton(), " &nbsp; ", __BuildControlSaveCloseButton(), "\r\n        ", __BuildControlValidationSummary1(),
                __BuildControlRegularExpressionValidator1(), __BuildControlRegularExpressionValidator2(), __BuildControlRegularExpressionValidator3(),
                __BuildControlRegularExpressionValidator4(), __BuildControlRegularExpressionValidator5(), "\r\n    ");
            return form;
        }

        /// <summary>
        /// Tab titles are added in the same order as the views in RadMultiPage1. MultiPageID links
        /// the strip to that container by ID, so tab i shows view i.
        /// </summary>
        private RadTabStrip __BuildControlRadTabStrip1()
        {
            RadTabStrip tabStrip = new RadTabStrip();
            RadTabStrip1 = tabStrip;
            tabStrip.ApplyStyleSheetSkin(this);
            tabStrip.ID = "RadTabStrip1";
            tabStrip.MultiPageID = "RadMultiPage1";
            tabStrip.CssClass = "tabStrip";
            foreach (string text in new string[] { "Home", "Remote Session Launcher", "Miscellaneous", "Color Theme", "Authentication Options", "Mobile Access Options", "Browser Extension" })
                tabStrip.Tabs.Add(new RadTab(text));
            return tabStrip;
        }

        /// <summary>
        /// Gathers the ErrorMessage of each failing validator and shows the list in red, since the
        /// validators themselves show nothing inline.
        /// </summary>
        private ValidationSummary __BuildControlValidationSummary1()
        {
            ValidationSummary summary = new ValidationSummary();
            ValidationSummary1 = summary;
            summary.ApplyStyleSheetSkin(this);
            summary.ID = "ValidationSummary1";
            summary.ForeColor = System.Drawing.Color.Red;
            return summary;
        }

        /// <summary>
        /// Shared helpers for the simpler views below. Each one creates the control, applies the
        /// skin and sets only the ID and the values passed in, and the caller assigns the result to
        /// the page field.
        /// </summary>
        private RadPageView BuildPageView(string id)
        {
            RadPageView pageView = new RadPageView();
            pageView.ApplyStyleSheetSkin(this);
            pageView.ID = id;
            return pageView;
        }

        /// <summary>
        /// Creates a div and appends the given markup and controls in order. With no children the
        /// div is an empty placeholder, as Div7, Div10 and Div11 are.
        /// </summary>
        private HtmlGenericControl BuildDiv(string id, params object[] children)
        {
            HtmlGenericControl div = new HtmlGenericControl("div");
            div.ID = id;
            AddParsed(div, children);
            return div;
        }

        /// <summary>
        /// Radio buttons that share groupName are mutually exclusive in the browser; each pair of
        /// radio buttons below passes one shared group.
        /// </summary>
        private RadioButton BuildRadioButton(string id, string groupName, string text)
        {
            RadioButton radioButton = new RadioButton();
            radioButton.ApplyStyleSheetSkin(this);
            radioButton.ID = id;
            radioButton.GroupName = groupName;
            radioButton.Text = text;
            return radioButton;
        }

        private CheckBox BuildCheckBox(string id, string text)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.ApplyStyleSheetSkin(this);
            checkBox.ID = id;
            checkBox.Text = text;
            return checkBox;
        }

        /// <summary>
        /// The width depends on the mode. A MultiLine box such as ADAuthenticatedComputers is 330
        /// px, while single-line and Password boxes are 200 px.
        /// </summary>
        private TextBox BuildTextBox(string id, TextBoxMode textMode)
        {
            TextBox textBox = new TextBox();
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = id;
            textBox.TextMode = textMode;
            textBox.Width = Unit.Pixel(textMode == TextBoxMode.MultiLine ? 330 : 200);
            return textBox;
        }

        /// <summary>
        /// Home tab: two radio pairs for showing the logo and the team name, and a label for the
        /// site name. Page_Load checks one button of each pair.
        /// </summary>
        private RadPageView __BuildControlHomePage()
        {
            RadPageView pageView = BuildPageView("HomePage");
            HomePage = pageView;
            // The assignments inside the argument list store each control in its page field and
            // pass the same instance to AddParsed.
            AddParsed(pageView, "\r\n<div style=\"padding: 15px;\">\r\n<fieldset><legend>Team Logo Display</legend>\r\n",
                DisplayLogo = BuildRadioButton("DisplayLogo", "DisplayLogo", "Display Logo"), "<br />\r\n",
                DoNotDisplayDisplayLogo = BuildRadioButton("DoNotDisplayDisplayLogo", "DisplayLogo", "Do Not Display Logo"), "<br /><br />\r\n",
                TeamNameDisplay = BuildRadioButton("TeamNameDisplay", "DisplayTeamName", "Display Team Name"), "<br />\r\n",
                DoNotDisplayDisplayTeamName = BuildRadioButton("DoNotDisplayDisplayTeamName", "DisplayTeamName", "Do Not Display Team Name"),
                "\r\n</fieldset>\r\n<fieldset><legend>Site Specific Settings</legend>\r\n<strong>Site Name:</strong> ", __BuildControlSiteNameLabel(),
                "\r\n</fieldset>\r\n</div>\r\n");
            return pageView;
        }

        private Label __BuildControlSiteNameLabel()
        {
            Label label = new Label();
            SiteNameLabel = label;
            label.ApplyStyleSheetSkin(this);
            label.ID = "SiteNameLabel";
            return label;
        }

        /// <summary>
        /// Remote session launcher tab. Div3 wraps the launcher account, password, color and mobile
        /// RDS account fields, so Page_Load can hide them all when the launcher is off. Div5
        /// likewise wraps the password display choices, and Div12 inside it wraps the recording
        /// visibility pair, giving two levels of dependent visibility.
        /// </summary>
        private RadPageView __BuildControlRemoteSessionLauncherPage()
        {
            RadPageView pageView = BuildPageView("RemoteSessionLauncherPage");
            RemoteSessionLauncherPage = pageView;
            AddParsed(pageView, "\r\n<div style=\"padding: 15px;\">\r\n<fieldset><legend>Remote Session Launcher</legend>\r\n",
                EnableSessionLauncher = BuildRadioButton("EnableSessionLauncher", "SessionLauncher", "Enable Remote Session Launcher"), "<br />\r\n",
                DoNotEnableSessionLauncher = BuildRadioButton("DoNotEnableSessionLauncher", "SessionLauncher", "Do Not Enable Remote Session Launcher"), "\r\n",
                Div3 = BuildDiv("Div3", "\r\n<br /><strong>Session Launcher Account:</strong><br />",
                    SessionLauncherAccount = BuildTextBox("SessionLauncherAccount", TextBoxMode.SingleLine), "\r\n<br /><strong>Session Launcher Password:</strong><br />",
                    SessionLauncherPassword = BuildTextBox("SessionLauncherPassword", TextBoxMode.Password), "\r\n<br /><strong>Session Launcher Color:</strong><br />",
                    __BuildControlSessionLauncherColor(), "\r\n<br /><strong>AD Account To Use For RDS Access Via Mobiles:</strong><br />",
                    ADAccountToUseForRDSAccessViaMobiles = BuildTextBox("ADAccountToUseForRDSAccessViaMobiles", TextBoxMode.SingleLine), "\r\n<br /><strong>Password:</strong><br />",
                    ADAccountToUseForRDSAccessViaMobilesPassword = BuildTextBox("ADAccountToUseForRDSAccessViaMobilesPassword", TextBoxMode.Password), "\r\n"),
                "\r\n</fieldset>\r\n<fieldset><legend>Session Recording</legend>\r\n",
                EnableSessionRecording = BuildRadioButton("EnableSessionRecording", "SessionRecording", "Enable Session Recording"), "<br />\r\n",
                DoNotEnableSessionRecording = BuildRadioButton("DoNotEnableSessionRecording", "SessionRecording", "Do Not Enable Session Recording"), "\r\n",
                Div5 = BuildDiv("Div5", "\r\n<br />",
                    DisplayPasswordsInSessions = BuildRadioButton("DisplayPasswordsInSessions", "DisplayPasswordsInSessions", "Display Passwords In Sessions"), "<br />\r\n",
                    DoNotDisplayPasswordsInSessions = BuildRadioButton("DoNotDisplayPasswordsInSessions", "DisplayPasswordsInSessions", "Do Not Display Passwords In Sessions"), "\r\n",
                    Div12 = BuildDiv("Div12", "\r\n<br />",
                        SessionRecordingPasswordVisible = BuildRadioButton("SessionRecordingPasswordVisible", "SessionRecordingPassword", "Password Visible In Session Recordings"), "<br />\r\n",
                        SessionRecordingPasswordNotVisible = BuildRadioButton("SessionRecordingPasswordNotVisible", "SessionRecordingPassword", "Password Not Visible In Session Recordings"), "\r\n")),
                "\r\n</fieldset>\r\n</div>\r\n");
            return pageView;
        }

        /// <summary>
        /// Six fixed choices whose text is also their value; Page_Load selects the stored color by
        /// value.
        /// </summary>
        private DropDownList __BuildControlSessionLauncherColor()
        {
            DropDownList dropDownList = new DropDownList();
            SessionLauncherColor = dropDownList;
            dropDownList.ApplyStyleSheetSkin(this);
            dropDownList.ID = "SessionLauncherColor";
            foreach (string color in new string[] { "Blue", "Green", "Grey", "Orange", "Purple", "Red" })
                dropDownList.Items.Add(color);
            return dropDownList;
        }

        /// <summary>
        /// Miscellaneous tab with the home screen checkboxes, the export setting and the IP
        /// restriction logic choices.
        /// </summary>
        private RadPageView __BuildControlMiscellaneousPage()
        {
            RadPageView pageView = BuildPageView("MiscellaneousPage");
            MiscellaneousPage = pageView;
            // Div8, Div10 and Div11 are built and hidden before the view's markup is put together.
            // Page_Load shows all three only when IPAddressRestrictionLogic is true, and that also
            // reveals the IPExceptionRestrictionLogic pair inside Div8.
            Div8 = BuildDiv("Div8", "\r\n<br /><strong>IP Exception Restriction Logic:</strong><br />",
                IPExceptionRestrictionLogic1 = BuildRadioButton("IPExceptionRestrictionLogic1", "IPExceptionRestrictionLogic", "Logic 1"), "<br />\r\n",
                IPExceptionRestrictionLogic2 = BuildRadioButton("IPExceptionRestrictionLogic2", "IPExceptionRestrictionLogic", "Logic 2"), "\r\n");
            Div10 = BuildDiv("Div10");
            Div11 = BuildDiv("Div11");
            Div8.Visible = false;
            Div10.Visible = false;
            Div11.Visible = false;
            AddParsed(pageView, "\r\n<div style=\"padding: 15px;\">\r\n<fieldset><legend>Home Screen Settings</legend>\r\n",
                AllowUsersToViewPasswordsInTooltips = BuildCheckBox("AllowUsersToViewPasswordsInTooltips", "Allow Users To View Passwords In Tooltips"), "<br />\r\n",
                MinimizeTreePaneOnPasswordReset = BuildCheckBox("MinimizeTreePaneOnPasswordReset", "Minimize Tree Pane On Password Reset"), "<br />\r\n",
                PasswordListHideExpired = BuildCheckBox("PasswordListHideExpired", "Password List: Hide Expired"), "<br />\r\n",
                PasswordListHideExpiring7Days = BuildCheckBox("PasswordListHideExpiring7Days", "Password List: Hide Expiring In 7 Days"), "<br />\r\n",
                PasswordListHideExpiring = BuildCheckBox("PasswordListHideExpiring", "Password List: Hide Expiring"), "<br />\r\n",
                PasswordListHideNeverExpire = BuildCheckBox("PasswordListHideNeverExpire", "Password List: Hide Never Expire"), "<br /><br />\r\n",
                ExportPasswordFilesEnabled = BuildRadioButton("ExportPasswordFilesEnabled", "ExportPasswordFiles", "Enable Export Password Files"), "<br />\r\n",
                DoNotEnableExportPasswordFiles = BuildRadioButton("DoNotEnableExportPasswordFiles", "ExportPasswordFiles", "Do Not Enable Export Password Files"), "\r\n",
                Div7 = BuildDiv("Div7"), "\r\n</fieldset>\r\n<fieldset><legend>Advanced &gt; Security Settings</legend>\r\n<strong>IP Address Restriction Logic:</strong><br />\r\n",
                IPAddressRestrictionLogic1 = BuildRadioButton("IPAddressRestrictionLogic1", "IPAddressRestrictionLogic", "Logic 1"), "<br />\r\n",
                IPAddressRestrictionLogic2 = BuildRadioButton("IPAddressRestrictionLogic2", "IPAddressRestrictionLogic", "Logic 2"), "\r\n",
                Div8, Div10, Div11, "\r\n</fieldset>\r\n</div>\r\n");
            return pageView;
        }

        /// <summary>
        /// Color theme tab holding only the combo box; its items are added by Page_Load on the
        /// first request.
        /// </summary>
        private RadPageView __BuildControlColorThemePage()
        {
            RadPageView pageView = BuildPageView("ColorThemePage");
            ColorThemePage = pageView;
            AddParsed(pageView, "\r\n<div style=\"padding: 15px;\">\r\n<fieldset><legend>Color Theme</legend>\r\n", __BuildControlColorThemeCombo(),
                "\r\n</fieldset>\r\n</div>\r\n");
            return pageView;
        }

        private RadComboBox __BuildControlColorThemeCombo()
        {
            RadComboBox comboBox = new RadComboBox();
            ColorThemeCombo = comboBox;
            comboBox.ApplyStyleSheetSkin(this);
            comboBox.ID = "ColorThemeCombo";
            comboBox.Width = Unit.Pixel(330);
            return comboBox;
        }

        /// <summary>
        /// Authentication tab: the AD/local pair, the AD connection fields, the web authentication
        /// pair, two checkboxes, and the TOTP/HOTP number fields that validators 3 to 5 check
        /// through these IDs.
        /// </summary>
        private RadPageView __BuildControlAuthenticationOptionsPage()
        {
            RadPageView pageView = BuildPageView("AuthenticationOptionsPage");
            AuthenticationOptionsPage = pageView;
            AddParsed(pageView, "\r\n<div style=\"padding: 15px;\">\r\n<fieldset><legend>Authentication Options</legend>\r\n",
                ADAuthentication = BuildRadioButton("ADAuthentication", "Authentication", "Active Directory Authentication"), "<br />\r\n",
                PasswordStateAuthentication = BuildRadioButton("PasswordStateAuthentication", "Authentication", "Local Account Authentication"),
                "\r\n<br /><br /><strong>AD Domain DNS Entry:</strong><br />", ADDomainDNSEntry = BuildTextBox("ADDomainDNSEntry", TextBoxMode.SingleLine),
                "\r\n<br /><strong>AD NetBIOS Domain Name:</strong><br />", ADNetBiosDomainName = BuildTextBox("ADNetBiosDomainName", TextBoxMode.SingleLine),
                "\r\n<br /><strong>AD Username:</strong><br />", ADUsername = BuildTextBox("ADUsername", TextBoxMode.SingleLine),
                "\r\n<br /><strong>AD Password:</strong><br />", ADPassword = BuildTextBox("ADPassword", TextBoxMode.Password),
                "\r\n<br /><strong>AD Authenticated Computers:</strong><br />", ADAuthenticatedComputers = BuildTextBox("ADAuthenticatedComputers", TextBoxMode.MultiLine),
                "\r\n<br /><br />\r\n", WebSecurityAuthentication = BuildRadioButton("WebSecurityAuthentication", "WebAuthentication", "Web Security Authentication"), "<br />\r\n",
                UniversalClassicAuthentication = BuildRadioButton("UniversalClassicAuthentication", "WebAuthentication", "Universal Classic Authentication"), "<br /><br />\r\n",
                MandatoryMFAForPasswordStateAccounts = BuildCheckBox("MandatoryMFAForPasswordStateAccounts", "Mandatory MFA For Local Accounts"), "<br />\r\n",
                EnableRDGWExtension = BuildCheckBox("EnableRDGWExtension", "Enable RD Gateway Extension"),
                "\r\n<br /><br /><strong>TOTP Clock Drift:</strong><br />", TOTPClockDrift = BuildTextBox("TOTPClockDrift", TextBoxMode.SingleLine),
                "\r\n<br /><strong>TOTP Time Step:</strong><br />", TOTPTimeStep = BuildTextBox("TOTPTimeStep", TextBoxMode.SingleLine),
                "\r\n<br /><strong>HOTP User Counter:</strong><br />", HOTPUserCounter = BuildTextBox("HOTPUserCounter", TextBoxMode.SingleLine),
                "\r\n</fieldset>\r\n</div>\r\n");
            return pageView;
        }

        /// <summary>
        /// Mobile access tab. Div2 holds every PIN, limit and 2FA control so they can be hidden
        /// together when mobile access is off. MobileAccessPin and MobileMaxRecords are checked by
        /// validators 2 and 1 through these IDs.
        /// </summary>
        private RadPageView __BuildControlMobileAccessPage()
        {
            RadPageView pageView = BuildPageView("MobileAccessPage");
            MobileAccessPage = pageView;
            AddParsed(pageView, "\r\n<div style=\"padding: 15px;\">\r\n<fieldset><legend>Mobile Access Options</legend>\r\n",
                EnableMobileAccess = BuildRadioButton("EnableMobileAccess", "MobileAccess", "Enable Mobile Access"), "<br />\r\n",
                DoNotEnableMobileAccess = BuildRadioButton("DoNotEnableMobileAccess", "MobileAccess", "Do Not Enable Mobile Access"), "\r\n",
                Div2 = BuildDiv("Div2", "\r\n<br />",
                    EnableMobilePin = BuildRadioButton("EnableMobilePin", "MobilePin", "Enable Mobile PIN"), "<br />\r\n",
                    DoNotEnableMobilePin = BuildRadioButton("DoNotEnableMobilePin", "MobilePin", "Do Not Enable Mobile PIN"),
                    "\r\n<br /><br /><strong>Mobile Access PIN:</strong><br />", MobileAccessPin = BuildTextBox("MobileAccessPin", TextBoxMode.SingleLine),
                    "\r\n<br /><strong>Mobile Max Records:</strong><br />", MobileMaxRecords = BuildTextBox("MobileMaxRecords", TextBoxMode.SingleLine),
                    "\r\n<br /><strong>Mobile Max Passwords Per Page:</strong><br />", MobileMaxPasswordsPerPage = BuildTextBox("MobileMaxPasswordsPerPage", TextBoxMode.SingleLine),
                    "\r\n<br /><br />\r\n", ViewPasswordsRequires2FA = BuildCheckBox("ViewPasswordsRequires2FA", "View Passwords Requires 2FA"), "<br />\r\n",
                    EditPasswordsRequires2FA = BuildCheckBox("EditPasswordsRequires2FA", "Edit Passwords Requires 2FA"), "<br />\r\n",
                    CopyPasswordsRequires2FA = BuildCheckBox("CopyPasswordsRequires2FA", "Copy Passwords Requires 2FA"), "\r\n"),
                "\r\n</fieldset>\r\n</div>\r\n");
            return pageView;
        }

        // The team logo, at the path that Page_Load reads into ImagePath.
        private HtmlGenericControl __BuildControlDiv1()
        {
            HtmlGenericControl div = new HtmlGenericControl("div");
            Div1 = div;
            div.ID = "Div1";
            // Rendering goes through __RenderDiv1 instead of child controls, so the image path is
            // read at render time, after Page_Load has set ImagePath.
            div.SetRenderMethodDelegate(__RenderDiv1);
            return div;
        }

        /// <summary>
        /// Writes the img tag directly. HtmlAttributeEncode escapes quotes and ampersands in the
        /// stored path, so they stay inside the src value.
        /// </summary>
        private void __RenderDiv1(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\r\n<img src=\"");
            __w.Write(HttpUtility.HtmlAttributeEncode(ImagePath));
            __w.Write("\" alt=\"\" />\r\n");
        }

        /// <summary>
        /// Yes/No choice rendered side by side. The item values "True" and "False" are exactly the
        /// strings Page_Load assigns to SelectedValue.
        /// </summary>
        private RadioButtonList __BuildControlBEAutoLogoutAfterClose()
        {
            RadioButtonList radioButtonList = new RadioButtonList();
            BEAutoLogoutAfterClose = radioButtonList;
            radioButtonList.ApplyStyleSheetSkin(this);
            radioButtonList.ID = "BEAutoLogoutAfterClose";
            radioButtonList.RepeatDirection = RepeatDirection.Horizontal;
            radioButtonList.Items.Add(new ListItem("Yes", "True"));
            radioButtonList.Items.Add(new ListItem("No", "False"));
            return radioButtonList;
        }

        /// <summary>
        /// Idle minutes before browser extension auto-logout. A value of 0 turns the feature off,
        /// and Page_Load writes 0 when nothing is stored.
        /// </summary>
        private TextBox __BuildControlBEAutoLogoutIdle()
        {
            TextBox textBox = new TextBox();
            BEAutoLogoutIdle = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "BEAutoLogoutIdle";
            textBox.Width = Unit.Pixel(50);
            return textBox;
        }
    }
}
