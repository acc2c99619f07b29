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
        private static void AddParsed(Control container, object child)
        {
            ((IParserAccessor)container).AddParsedSubObject(child);
        }

        private static void AddParsed(Control container, string text)
        {
            ((IParserAccessor)container).AddParsedSubObject(new LiteralControl(text));
        }

        private System.Web.UI.WebControls.Image __BuildControlImage5()
        {
            System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
            Image5 = image;
            image.ApplyStyleSheetSkin(this);
            image.ID = "Image5";
            image.ImageUrl = "~/images/red-info-16.png";
            image.ImageAlign = System.Web.UI.WebControls.ImageAlign.AbsBottom;
            return image;
        }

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

        private GridTemplateColumn BuildSettingIdColumn()
        {
            GridTemplateColumn column = new GridTemplateColumn();
            column.ItemTemplate = new CompiledBindableTemplateBuilder(BuildSettingIdTemplate, null);
            column.DataField = "SettingID";
            column.UniqueName = "SettingID";
            column.SortExpression = "SettingID";
            column.HeaderText = "SettingID";
            column.DataType = typeof(short);
            column.Visible = false;
            return column;
        }

        private void BuildSettingIdTemplate(Control container)
        {
            DataBoundLiteralControl literal = new DataBoundLiteralControl(1, 1);
            literal.TemplateControl = this;
            literal.DataBinding += BindSettingId;
            AddParsed(container, literal);
        }

        public void BindSettingId(object sender, EventArgs e)
        {
            DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
            literal.SetDataBoundString(0, Convert.ToString(Eval("SettingID"), CultureInfo.CurrentCulture));
        }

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

        private void BuildActionsTemplate(Control container)
        {
            AddParsed(container, "\r\n                                                ");
            AddParsed(container, BuildActionsMenu());
            AddParsed(container, "\r\n                                                            ");
        }

        private RadMenu BuildActionsMenu()
        {
            RadMenu menu = new RadMenu();
            menu.TemplateControl = this;
            menu.ApplyStyleSheetSkin(this);
            menu.ID = "RadMenu1";
            menu.Skin = "Metro";
            ((IAttributeAccessor)menu).SetAttribute("style", "padding-left: 15px; z-index: 10;");
            menu.OnClientItemClicking = "onGridMenuClicked1";
            menu.BorderColor = System.Drawing.Color.Transparent;
            menu.BackColor = System.Drawing.Color.Transparent;
            menu.ForeColor = System.Drawing.Color.Transparent;
            menu.ClickToOpen = true;
            menu.ExpandAnimation.Duration = 1;
            menu.CollapseAnimation.Duration = 1;
            ((IAttributeAccessor)menu).SetAttribute("Value", "RootMenu");
            menu.Items.Add(BuildActionsRootItem());
            menu.ItemClick += RadMenu1_ItemClick;
            return menu;
        }

        private RadMenuItem BuildActionsRootItem()
        {
            RadMenuItem item = new RadMenuItem();
            item.ApplyStyleSheetSkin(this);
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

        private void BuildUrlTemplate(Control container)
        {
            DataBoundLiteralControl literal = new DataBoundLiteralControl(2, 1);
            literal.TemplateControl = this;
            literal.SetStaticString(0, "\r\n                                                    ");
            literal.SetStaticString(1, "\r\n                                                    ");
            literal.DataBinding += BindUrl;
            AddParsed(container, literal);
        }

        public void BindUrl(object sender, EventArgs e)
        {
            DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
            GridItem item = (GridItem)literal.BindingContainer;
            string encodedUrl = HttpUtility.HtmlEncode(DataBinder.Eval(item.DataItem, "URL").ToString());
            string text = string.IsNullOrEmpty(encodedUrl) ? "&nbsp;" : HttpUtility.HtmlEncode(Eval("URL").ToString());
            literal.SetDataBoundString(0, Convert.ToString(text, CultureInfo.CurrentCulture));
        }

        private void BuildGridColumns(GridColumnCollection columns)
        {
            columns.Add(BuildSettingIdColumn());
            columns.Add(BuildActionsColumn());
            columns.Add(BuildUrlColumn());
        }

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
            tableView.DataKeyNames = new string[] { "SettingID", "URL" };
            tableView.ClientDataKeyNames = new string[] { "SettingID", "URL" };
            tableView.PagerStyle.Mode = GridPagerMode.NextPrev;
            BuildGridColumns(tableView.Columns);

            grid.GroupingSettings.CaseSensitive = false;

            GridClientSettings clientSettings = grid.ClientSettings;
            clientSettings.AllowColumnsReorder = true;
            clientSettings.ReorderColumnsOnClient = false;
            clientSettings.ColumnsReorderMethod = GridClientSettings.GridColumnsReorderMethod.Reorder;
            clientSettings.EnableRowHoverStyle = true;
            clientSettings.Selecting.AllowRowSelect = false;
            clientSettings.Resizing.AllowResizeToFit = true;
            clientSettings.Resizing.AllowColumnResize = true;
            clientSettings.Resizing.AllowRowResize = false;
            clientSettings.Resizing.ResizeGridOnColumnResize = false;
            clientSettings.Resizing.ClipCellContentOnResize = false;
            clientSettings.Resizing.EnableRealTimeResize = false;

            GridFilterMenu filterMenu = grid.FilterMenu;
            filterMenu.Skin = "Metro";
            filterMenu.EnableTheming = true;
            filterMenu.CollapseAnimation.Type = AnimationType.OutQuint;
            filterMenu.CollapseAnimation.Duration = 200;
            return grid;
        }

        private RadPageView __BuildControlBrowserExtensionPage()
        {
            RadPageView pageView = new RadPageView();
            BrowserExtensionPage = pageView;
            pageView.ApplyStyleSheetSkin(this);
            pageView.ID = "BrowserExtensionPage";

            AddParsed(pageView, "\r\n                            <div style=\"padding: 15px;\">\r\n                                ");
            AddParsed(pageView, __BuildControlDiv1());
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
            AddParsed(pageView, "\r\n                                </fieldset>\r\n                                <br /><br />\r\n                            </div>\r\n                        ");
            return pageView;
        }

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
    }
}
