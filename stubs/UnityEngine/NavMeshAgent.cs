// Stand-in for the Unity engine, which cannot be had here: a navigation agent with no nav mesh.
// While enabled, with a path and not stopped, it moves straight toward its destination and turns
// the object, about the up axis only, to face the way it moves.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 destination;

        public float speed = 3.5f;
        public bool isStopped;
        public bool hasPath { get; private set; }
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0f;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasPath = true;
        }

        public void ResetPath() => hasPath = false;

        internal void Move(float deltaTime)
        {
            if (!enabled || !hasPath || isStopped) return;
            var way = destination - transform.position;
            way.y = 0f;
            if (way.magnitude > 0f) transform.rotation = Quaternion.LookRotation(way);
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
        }
    }
}
