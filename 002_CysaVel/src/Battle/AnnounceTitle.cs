namespace Battle
{
	/// <summary>
	/// The flag AnnouncePage.OpenNotice takes: the activity notice of the first login is opened
	/// with 1, so the get-back page or the server pop-ups follow once it closes.
	/// </summary>
	public enum AnnounceTitle
	{
		ACTIVITY_ID = 1,
	}
}
