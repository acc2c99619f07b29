using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

// The page's controls, built by ASP.preferences_default_aspx.
public partial class preferences_default
{
    protected HtmlForm form1;
    protected RadTabStrip RadTabStrip1;
    protected RadMultiPage RadMultiPage1;
    protected RadPageView HomePage, RemoteSessionLauncherPage, MiscellaneousPage, ColorThemePage,
        AuthenticationOptionsPage, MobileAccessPage, BrowserExtensionPage;
    protected HtmlGenericControl Div1, Div2, Div3, Div5, Div7, Div8, Div10, Div11, Div12, BrowserSystemSettingsApplied;
    protected RadioButton ADAuthentication, PasswordStateAuthentication, WebSecurityAuthentication,
        UniversalClassicAuthentication, DisplayLogo, DoNotDisplayDisplayLogo, TeamNameDisplay,
        DoNotDisplayDisplayTeamName, EnableMobileAccess, DoNotEnableMobileAccess, EnableMobilePin,
        DoNotEnableMobilePin, EnableSessionLauncher, DoNotEnableSessionLauncher, EnableSessionRecording,
        DoNotEnableSessionRecording, DisplayPasswordsInSessions, DoNotDisplayPasswordsInSessions,
        SessionRecordingPasswordVisible, SessionRecordingPasswordNotVisible, ExportPasswordFilesEnabled,
        DoNotEnableExportPasswordFiles, IPAddressRestrictionLogic1, IPAddressRestrictionLogic2,
        IPExceptionRestrictionLogic1, IPExceptionRestrictionLogic2;
    protected CheckBox MandatoryMFAForPasswordStateAccounts, EnableRDGWExtension, ViewPasswordsRequires2FA,
        EditPasswordsRequires2FA, CopyPasswordsRequires2FA, AllowUsersToViewPasswordsInTooltips,
        MinimizeTreePaneOnPasswordReset, PasswordListHideExpired, PasswordListHideExpiring7Days,
        PasswordListHideExpiring, PasswordListHideNeverExpire;
    protected TextBox ADDomainDNSEntry, ADNetBiosDomainName, ADUsername, ADPassword, ADAuthenticatedComputers,
        TOTPClockDrift, TOTPTimeStep, HOTPUserCounter, MobileAccessPin, MobileMaxRecords, MobileMaxPasswordsPerPage,
        SessionLauncherAccount, SessionLauncherPassword, ADAccountToUseForRDSAccessViaMobiles,
        ADAccountToUseForRDSAccessViaMobilesPassword, BEAutoLogoutIdle, URL;
    protected Label SiteNameLabel;
    protected DropDownList SessionLauncherColor;
    protected RadComboBox ColorThemeCombo;
    protected RadioButtonList BEAutoLogoutAfterClose;
    protected Image Image5;
    protected LinkButton AddButton, SaveButton, SaveCloseButton;
    protected RadGrid RadGrid1;
    protected ValidationSummary ValidationSummary1;
    protected RegularExpressionValidator RegularExpressionValidator1, RegularExpressionValidator2,
        RegularExpressionValidator3, RegularExpressionValidator4, RegularExpressionValidator5;
}
