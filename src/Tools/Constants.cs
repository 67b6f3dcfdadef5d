/*
 * Shared names and values for form buttons, cookies, autocomplete, paging and page anchors, kept
 * as compile-time constants so they are copied into every assembly that uses them.
 */
namespace RalraVel.Tools
{
  public class Constants
  {
    public const string BackButtonAddressValue = "Back";
    public const string HistoryButtonName = "History";
    public const string SubmitButtonCancel = "submit_button_cancel";
    public const string SubmitButtonSave = "submit_button_save";
    public const string SubmitButtonRefresh = "submit_button_refresh";
    public const string SubmitButtonDelete = "submit_button_delete";
    public const string SubmitButtonBack = "submit_button_back";
    public const string SubmitButtonPrint = "submit_button_print";
    public const string SubmitButtonPreview = "submit_button_preview";
    public const string SubmitButtonShow = "submit_button_show";

    /// <summary>
    /// Accepts text with at least eight characters, at least one digit, one lower-case and one
    /// upper-case ASCII letter, and one of the symbols in the last group.
    /// </summary>
    public const string PasswordRegex = "^.*(?=.{8,})(?=.*\\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[!@#$%^&+=]).*$";

    public const int maxTakeItemsInAutocomplete = 100;

    public const string CookieEnabledCookieName = "CookiesEnabled";

    public const string HRefToRalraVelHomePage = "<a href=\"http://www.product-home.example\">ťukněte zde</a>";

    /// <summary>
    /// Both prefixes begin with "#", so appending an id gives a fragment or selector string.
    /// </summary>
    public const string ScrollToIdPrefix = "#Ff_";
    public const string HighLightIdPrefix = "#fi-";

    public const string ac_ClientDirectoriesName = "ac_ClientDirectoriesName";
    public const string ac_AdversePartyDirectoriesName = "ac_AdversePartyDirectoriesName";

    public const int DefaultInvoiceVatRate = 1;

    public const int ItemsOnPage = 10;
  }
}
