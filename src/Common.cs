/// <summary>
/// Package name constant that tests expect inside ChapterClearPopup.review_address.
/// </summary>
public class Common
{
    public const string packageName = "YOUR_PACKAGE_NAME";
}
