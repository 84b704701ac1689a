// Stand-in for Unity's NavMeshAgent: walks straight to its destination at its speed while not stopped.
namespace UnityEngine
{
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		public bool isStopped = true;
		public bool isOnNavMesh => true;

		public bool SetDestination(Vector3 target) { destination = target; isStopped = false; return true; }
		public void Resume() => isStopped = false;
		public void Stop() => isStopped = true;

		void Update()
		{
			if (!isStopped) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
