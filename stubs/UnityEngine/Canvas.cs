// Stand-in for Unity's Canvas: a switchable UI root.
namespace UnityEngine
{
	public class Canvas : Behaviour { }
}
