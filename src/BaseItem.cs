/// <summary>
/// A category or makeup item; its id is its key in the GameManager lists and its Resources file name.
/// </summary>
public class BaseItem
{
	public string id;
	public bool isLocked;
}
