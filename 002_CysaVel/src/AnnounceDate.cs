using System.Collections.Generic;

/// <summary>
/// An announcement page as HTMLLoader reads it: its entries, and whether it is shown with a tab per
/// entry (IsNeedTop, the in-game layout) or as one page.
/// </summary>
public class AnnounceDate
{
    public bool IsNeedTop;
    public List<AnnounceSingleInfo> Announceinfos;

    public AnnounceDate(bool isNeedTop, List<AnnounceSingleInfo> infos)
    {
        IsNeedTop = isNeedTop;
        Announceinfos = infos;
    }
}

/// <summary>
/// One announcement: the caption of its tab, its title and its text.
/// </summary>
public class AnnounceSingleInfo
{
    public string ButtonTitle = string.Empty;
    public string AnnounceTitle = string.Empty;
    public string AnnounceDecs = string.Empty;

    public AnnounceSingleInfo()
    {
    }

    public AnnounceSingleInfo(string buttonTitle, string announceTitle, string announceDecs)
    {
        ButtonTitle = buttonTitle;
        AnnounceTitle = announceTitle;
        AnnounceDecs = announceDecs;
    }
}
