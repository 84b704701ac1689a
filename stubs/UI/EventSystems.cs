// Stand-ins for Unity's UnityEngine.EventSystems: the pointer event and the drop handler interface.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IDropHandler : IEventSystemHandler
	{
		void OnDrop(PointerEventData eventData);
	}

	public class PointerEventData
	{
		public GameObject pointerDrag;
		public Vector2 position;
	}
}
