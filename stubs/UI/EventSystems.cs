// Stand-ins for Unity's UnityEngine.EventSystems: the pointer event and the drop handler interface.
namespace UnityEngine.EventSystems
{
	public interface IDropHandler
	{
		void OnDrop(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
