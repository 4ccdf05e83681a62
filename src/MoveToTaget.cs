/*
 * Sends this object's NavMeshAgent toward Target, starting Delay seconds after Start.
 */
using UnityEngine;

public class MoveToTaget : MonoBehaviour {

    public Transform Target;
    public int Delay;

    NavMeshAgent _agent;

    void Start() {
        _agent = GetComponent<NavMeshAgent>();
        Invoke("Move",Delay);
    }

    void Move() {
        // Uses Target's position at the moment of the call; later moves of Target are not
        // followed.
        _agent.SetDestination(Target.position);
    }
}
