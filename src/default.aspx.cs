/*
 * Loads the system-wide settings into the page's controls and manages the browser extension URL
 * list. On the first request Page_Load reads one settings row and copies each column into the
 * controls built by the layout class. It decrypts stored secrets and masks them, shows or hides
 * the dependent panels to match each on/off choice, fills the color theme list, and then binds the
 * URL grid. On postbacks none of this runs, so the control state comes from the posted form and
 * view state. Deleting a URL goes through the per-row action menu, whose handler removes the row
 * by its SettingID and rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Data.SqlClient;
using Telerik.Web.UI;

public partial class preferences_default : System.Web.UI.Page
{
    /// <summary>
    /// Logo path copied from LogoPath on the first request; __RenderDiv1 writes it into the img tag
    /// at render time.
    /// </summary>
    public string ImagePath;
    public string ReadOnlyText = string.Empty;
    /// <summary>
    /// Shown in place of a stored secret. Password-mode text boxes do not render their Text, so
    /// this string goes into the value attribute instead, giving eight asterisks when a secret
    /// exists and an empty box when none does.
    /// </summary>
    private const string StoredPasswordMask = "********";

    protected void Page_Load(object sender, EventArgs e)
    {
        // All loading happens only on the first request. On postbacks the posted values and view
        // state carry the user's edits, which a reload here would overwrite.
        if (!Page.IsPostBack)
        {
            // Only the first row is read. With no rows, every control keeps the default it was
            // built with, but the URL grid is still bound below.
            DataTable dt = Common.GetSystemSettings(true);

            if (dt.Rows.Count > 0)
            {
                ImagePath = Convert.ToString(dt.Rows[0]["LogoPath"]);

                #region Authentication Options
                // Convert.ToBoolean throws InvalidCastException on a DBNull column, so these
                // checks need non-null values. BEAutoLogoutAfterClose below is the only column
                // tested for an empty value before it is converted.
                if (Convert.ToBoolean(dt.Rows[0]["ADAuthentication"]) == true)
                    ADAuthentication.Checked = true;
                else
                    PasswordStateAuthentication.Checked = true;

                ADDomainDNSEntry.Text = Convert.ToString(dt.Rows[0]["ADDomain"]);
                ADNetBiosDomainName.Text = Convert.ToString(dt.Rows[0]["ADNetBiosDomain"]);
                ADUsername.Text = Convert.ToString(dt.Rows[0]["UserName"]);
                // Each stored secret is decrypted with the row's RandomNumber value and kept in
                // Text on the server, while the browser sees only the mask.
                ADPassword.Text = SiteSpecific_Encryption.Decrypt2FAKey(Convert.ToInt32(dt.Rows[0]["RandomNumber"]), Convert.ToString(dt.Rows[0]["Password"]));
                // If the user does not retype the password, the posted text of this box is the
                // mask string rather than the secret.
                ADPassword.Attributes.Add("value", ADPassword.Text == "" ? "" : StoredPasswordMask);

                if (Convert.ToBoolean(dt.Rows[0]["WebSecurityAuthentication"]) == true)
                    WebSecurityAuthentication.Checked = true;
                else
                    UniversalClassicAuthentication.Checked = true;

                if (Convert.ToBoolean(dt.Rows[0]["MandatoryMFAForPasswordStateAccounts"]) == true)
                    MandatoryMFAForPasswordStateAccounts.Checked = true;

                if (Convert.ToBoolean(dt.Rows[0]["EnableRDGWExtension"]) == true)
                    EnableRDGWExtension.Checked = true;

                // With local authentication the AD connection fields are disabled, so they are
                // shown but cannot be edited, and browsers do not post disabled inputs.
                if (Convert.ToBoolean(dt.Rows[0]["ADAuthentication"]) == false)
                {
                    ADDomainDNSEntry.Enabled = false;
                    ADNetBiosDomainName.Enabled = false;
                    ADUsername.Enabled = false;
                    ADPassword.Enabled = false;
                }

                if (Convert.ToString(dt.Rows[0]["ADAuthenticatedComputers"]) != "")
                    ADAuthenticatedComputers.Text = Convert.ToString(dt.Rows[0]["ADAuthenticatedComputers"]);

                #endregion

                // Loaded here in every case, and loaded again further down together with its
                // password.
                ADAccountToUseForRDSAccessViaMobiles.Text = Convert.ToString(dt.Rows[0]["ADAccountToUseForRDSAccessViaMobiles"]);

                #region Team Logo Display

                // Div1 holds the logo image, so its visibility follows the DisplayLogo choice.
                if (Convert.ToBoolean(dt.Rows[0]["DisplayLogo"]) == true)
                {
                    DisplayLogo.Checked = true;
                    Div1.Visible = true;
                }
                else
                {
                    DoNotDisplayDisplayLogo.Checked = true;
                    Div1.Visible = false;
                }

                if (Convert.ToBoolean(dt.Rows[0]["DisplayTeamName"]) == true)
                {
                    TeamNameDisplay.Checked = true;
                }
                else
                {
                    DoNotDisplayDisplayTeamName.Checked = true;
                }

                #endregion

                #region Site Specific Settings

                if (Convert.ToString(dt.Rows[0]["SiteName"]) != "")
                    SiteNameLabel.Text = Convert.ToString(dt.Rows[0]["SiteName"]);

                #endregion

                #region Mobile Access

                // Div2 holds every PIN, limit and 2FA control, so turning mobile access off hides
                // them all.
                if (Convert.ToBoolean(dt.Rows[0]["MobileAccess"]) == true)
                {
                    EnableMobileAccess.Checked = true;
                    Div2.Visible = true;
                }
                else
                {
                    DoNotEnableMobileAccess.Checked = true;
                    Div2.Visible = false;
                }

                // The PIN, both record limits and the three 2FA checkboxes are loaded only in this
                // branch; with the PIN off they stay empty or unchecked.
                if (Convert.ToBoolean(dt.Rows[0]["EnableMobilePIN"]) == true)
                {
                    EnableMobilePin.Checked = true;
                    MobileAccessPin.Text = SiteSpecific_Encryption.Decrypt2FAKey(Convert.ToInt32(dt.Rows[0]["RandomNumber"]), Convert.ToString(dt.Rows[0]["MobileAccessPin"]));
                    MobileMaxRecords.Text = Convert.ToString(dt.Rows[0]["MobileMaxRecords"]);
                    MobileMaxPasswordsPerPage.Text = Convert.ToString(dt.Rows[0]["MobileMaxPasswordsPerPage"]);

                    if (Convert.ToBoolean(dt.Rows[0]["ViewPasswordsRequires2FA"]) == true)
                        ViewPasswordsRequires2FA.Checked = true;

                    if (Convert.ToBoolean(dt.Rows[0]["EditPasswordsRequires2FA"]) == true)
                        EditPasswordsRequires2FA.Checked = true;

                    if (Convert.ToBoolean(dt.Rows[0]["CopyPasswordsRequires2FA"]) == true)
                        CopyPasswordsRequires2FA.Checked = true;
                }
                else
                {
                    DoNotEnableMobilePin.Checked = true;
                }

                #endregion

                #region Session Remote Launcher

                // Div3 wraps the launcher account, password, color and mobile RDS fields, so they
                // are hidden together when the launcher is off.
                if (Convert.ToBoolean(dt.Rows[0]["SessionLauncher"]) == true)
                {
                    EnableSessionLauncher.Checked = true;
                    Div3.Visible = true;
                }
                else
                {
                    DoNotEnableSessionLauncher.Checked = true;
                    Div3.Visible = false;
                }

                SessionLauncherAccount.Text = Convert.ToString(dt.Rows[0]["SessionLauncherAccount"]);
                SessionLauncherPassword.Text = SiteSpecific_Encryption.Decrypt2FAKey(Convert.ToInt32(dt.Rows[0]["RandomNumber"]), Convert.ToString(dt.Rows[0]["SessionLauncherPassword"]));
                SessionLauncherPassword.Attributes.Add("value", SessionLauncherPassword.Text == "" ? "" : StoredPasswordMask);

                // The stored value must match one of the six list values exactly. Because the list
                // already has items, a value outside it makes the SelectedValue setter throw
                // ArgumentOutOfRangeException.
                if (Convert.ToString(dt.Rows[0]["SessionLauncherColor"]) != "")
                    SessionLauncherColor.SelectedValue = Convert.ToString(dt.Rows[0]["SessionLauncherColor"]);

                // The RDS password is decrypted and masked only when an account name is stored;
                // otherwise its box stays empty.
                if (Convert.ToString(dt.Rows[0]["ADAccountToUseForRDSAccessViaMobiles"]) != "")
                {
                    ADAccountToUseForRDSAccessViaMobiles.Text = Convert.ToString(dt.Rows[0]["ADAccountToUseForRDSAccessViaMobiles"]);
                    ADAccountToUseForRDSAccessViaMobilesPassword.Text = SiteSpecific_Encryption.Decrypt2FAKey(Convert.ToInt32(dt.Rows[0]["RandomNumber"]), Convert.ToString(dt.Rows[0]["ADAccountToUseForRDSAccessViaMobilesPassword"]));
                    ADAccountToUseForRDSAccessViaMobilesPassword.Attributes.Add("value", ADAccountToUseForRDSAccessViaMobilesPassword.Text == "" ? "" : StoredPasswordMask);
                }
                #endregion

                #region Session Recording
                // Div5 wraps the password display choices and Div12, so hiding it also hides the
                // nested pair.
                if (Convert.ToBoolean(dt.Rows[0]["SessionRecording"]) == true)
                {
                    EnableSessionRecording.Checked = true;
                    Div5.Visible = true;
                }
                else
                {
                    DoNotEnableSessionRecording.Checked = true;
                    Div5.Visible = false;
                }

                // Div12 holds the recording visibility pair and is shown only when passwords are
                // displayed in sessions.
                if (Convert.ToBoolean(dt.Rows[0]["DisplayPasswordsInSessions"]) == true)
                {
                    DisplayPasswordsInSessions.Checked = true;
                    Div12.Visible = true;
                }
                else
                {
                    DoNotDisplayPasswordsInSessions.Checked = true;
                    Div12.Visible = false;
                }

                if (Convert.ToBoolean(dt.Rows[0]["SessionRecordingPasswordVisible"]) == true)
                {
                    SessionRecordingPasswordVisible.Checked = true;
                }
                else
                {
                    SessionRecordingPasswordNotVisible.Checked = true;
                }

                #endregion

                #region Miscellaneous

                #region Home Screen Settings

                if (Convert.ToBoolean(dt.Rows[0]["AllowUsersToViewPasswordsInTooltips"]) == true)
                    AllowUsersToViewPasswordsInTooltips.Checked = true;

                if (Convert.ToBoolean(dt.Rows[0]["MinimizeTreePaneOnPasswordReset"]) == true)
                    MinimizeTreePaneOnPasswordReset.Checked = true;

                if (Convert.ToBoolean(dt.Rows[0]["PasswordListHideExpired"]) == true)
                    PasswordListHideExpired.Checked = true;

                if (Convert.ToBoolean(dt.Rows[0]["PasswordListHideExpiring7Days"]) == true)
                    PasswordListHideExpiring7Days.Checked = true;

                if (Convert.ToBoolean(dt.Rows[0]["PasswordListHideExpiring"]) == true)
                    PasswordListHideExpiring.Checked = true;

                if (Convert.ToBoolean(dt.Rows[0]["PasswordListHideNeverExpire"]) == true)
                    PasswordListHideNeverExpire.Checked = true;

                // Div7 follows the export choice; the layout builds it with no children.
                if (Convert.ToBoolean(dt.Rows[0]["ExportPasswordFilesEnabled"]) == true)
                {
                    ExportPasswordFilesEnabled.Checked = true;
                    Div7.Visible = true;
                }
                else
                {
                    DoNotEnableExportPasswordFiles.Checked = true;
                    Div7.Visible = false;
                }

                #endregion

                #region Advanced > Security Settings

                // One stored flag drives both radio pairs. True selects Logic 1 for addresses and
                // for exceptions and shows Div8, Div10 and Div11; false selects Logic 2 and leaves
                // the three divs hidden, as the layout built them.
                if (Convert.ToBoolean(dt.Rows[0]["IPAddressRestrictionLogic"]) == true)
                {
                    IPAddressRestrictionLogic1.Checked = true;
                    IPExceptionRestrictionLogic1.Checked = true;
                    Div8.Visible = true;
                    Div10.Visible = true;
                    Div11.Visible = true;
                }
                else
                {
                    IPAddressRestrictionLogic2.Checked = true;
                    IPExceptionRestrictionLogic2.Checked = true;
                }



                #endregion

                #endregion

                #region Color Theme
                // Nine items, each with a description as its text and a theme key as its value;
                // the value is what the ColorTheme column is matched against.
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Blue - For Live Environments", "Blue"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Green - For UAT Environments", "Green"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Purple - For Training Environments", "Purple"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Red - For Development Environments", "Red"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Teal - For Other Environments", "Teal"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Orange - For Other Environments", "Orange"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Dark Blue - For Other Environments", "DarkBlue"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Dark Green - For Other Environments", "DarkGreen"));
                ColorThemeCombo.Items.Add(new RadComboBoxItem("Dark Grey - For Other Environments", "DarkGrey"));

                ColorThemeCombo.DataBind();

                // Selected by value: for example, a stored DarkBlue selects "Dark Blue - For Other
                // Environments".
                if (Convert.ToString(dt.Rows[0]["ColorTheme"]) != "")
                    ColorThemeCombo.SelectedValue = Convert.ToString(dt.Rows[0]["ColorTheme"]);

                // Seeds the session theme with Blue only when none is set, so an existing choice
                // is left as it is.
                if (Session["ColorTheme"] == null)
                    Session["ColorTheme"] = "Blue";
                #endregion

                #region Browser Extension Settings
                // Treats a missing value as No. DBNull converts to an empty string, and the
                // short-circuit || keeps Convert.ToBoolean from running on it. A stored NULL gives
                // "False", and a stored true gives "True".
                if ((Convert.ToString(dt.Rows[0]["BEAutoLogoutAfterClose"]) == "") || (Convert.ToBoolean(dt.Rows[0]["BEAutoLogoutAfterClose"]) == false))
                    BEAutoLogoutAfterClose.SelectedValue = "False";
                else
                    BEAutoLogoutAfterClose.SelectedValue = "True";

                // An empty idle value is shown as 0, which the page text describes as switching
                // the feature off.
                if (Convert.ToString(dt.Rows[0]["BEAutoLogoutAfterIdle"]) == "")
                    BEAutoLogoutIdle.Text = "0";
                else
                    BEAutoLogoutIdle.Text = Convert.ToString(dt.Rows[0]["BEAutoLogoutAfterIdle"]);

                dt.Dispose();
                #endregion
            }

            // Runs even when the settings table has no rows, so on every first request the URL
            // grid is bound.
            BindBrowserExtensionURLs();
        }
    }

    /// <summary>
    /// Loads the URL list and rebinds the grid; it is used on the first load and after each delete.
    /// Rebinding rebuilds the rows and their data keys.
    /// </summary>
    private void BindBrowserExtensionURLs()
    {
        RadGrid1.DataSource = Common.GetBrowserExtensionURLs();
        RadGrid1.DataBind();
    }

    /// <summary>
    /// Handles a click in a row's action menu. The menu's naming container is the grid row, and
    /// that row's ItemIndex picks its keys on the current page, so clicking the third row uses
    /// DataKeyValues[2]["SettingID"]. The value is converted to Int16 to match the column's short
    /// type and passed to the delete call, and then the grid is rebound so the removed row
    /// disappears. Only the Delete child posts back, because the root item has PostBack off.
    /// </summary>
    protected void RadMenu1_ItemClick(object sender, RadMenuEventArgs e)
    {
        GridItem item = (GridItem)((RadMenu)sender).NamingContainer;
        Common.DeleteBrowserExtensionURL(Convert.ToInt16(RadGrid1.MasterTableView.DataKeyValues[item.ItemIndex]["SettingID"]));
        BindBrowserExtensionURLs();
    }
}
