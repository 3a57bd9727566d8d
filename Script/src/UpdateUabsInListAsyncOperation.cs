/// <summary>
/// Progress of UabManager.DownloadUabsInList for one list; the booting panel polls it.
/// </summary>
public class UpdateUabsInListAsyncOperation : SyncOperation
{
	public bool IsUpdating = false;
	public string UpdatingDescription = string.Empty;
	public float Progress = 0f;
	public int LoadFileCount = 0;
}
