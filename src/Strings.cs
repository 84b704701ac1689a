/// <summary>
/// Interface texts.
/// </summary>
public static class Strings
{
	public const string InvenActionsBarText = "点击物品使用";
}
