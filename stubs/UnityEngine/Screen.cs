// Stand-in for Unity's Screen: the display size, a phone's landscape screen unless the host sets one.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}
}
