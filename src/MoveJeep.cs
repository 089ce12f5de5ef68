using UnityEngine;

// to move the jeep randomly from one location to another
public class MoveJeep : MonoBehaviour {

	public Transform[] Targets;
	//creating two variables of transform so that to find out the distance between current target and previous target
	private int index;
	private NavMeshAgent agent;
	private Transform currentTarget;
	private LookAtScript ls;
	private AIController ai;

	public int distanceFromTarget = 40; // how near will the target be set to target position
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the maximum, so index stays within Targets; an empty array
		// throws.
		index = Random.Range(0,Targets.Length);
		agent = GetComponent<NavMeshAgent>();
		agent.SetDestination(Targets[index].position);
		currentTarget = Targets[index];//current redirection position
		gameObject.transform.LookAt(Targets[index].position);//to set rotation for first target position
		
	
		ls = GetComponent<LookAtScript>();
		ai = GetComponentInChildren<AIController>();
	}
	
	// Update is called once per frame
	void Update () {
		// Flattens the target to the jeep's height so distance ignores elevation.
		float dis = Vector3.Distance(new Vector3(Targets[index].position.x,transform.position.y,Targets[index].position.z),transform.position); //distance between current target and position of jeep
		//to look at the target if player is near
		if(ai.PlayerInRange)
		{
			// Once enabled here, look-at is turned off only on reaching a target with the player
			// out of range.
			ls.enabled = true;
		}
		float disCurrentTarget = Vector3.Distance(new Vector3(currentTarget.position.x,transform.position.y,currentTarget.position.z),transform.position); //distance between current target and position of jeep
		// Within distanceFromTarget (default 40) a new random target is picked, possibly the same
		// one again.
		if(dis <= distanceFromTarget)
		{
			index = Random.Range(0,Targets.Length);
			// Destination keeps the jeep's current height, unlike the first destination set in
			// Start.
			agent.SetDestination(new Vector3(Targets[index].position.x,transform.position.y,Targets[index].position.z)); //move the object towards the given location but dont change its height
			currentTarget = Targets[index];
			//to stop looking at the target if player is not near
			if(ai.PlayerInRange == false)
			{
				ls.enabled = false;
				gameObject.transform.LookAt(new Vector3(Targets[index].position.x,transform.position.y,Targets[index].position.z));//to set rotation for enemy if player is not near
			}
			else
			{
				if(!ls)
				{
					gameObject.transform.LookAt(Targets[index].position);
				}
				else
				{
					ls.enabled = true;
				}
			}
		}
	}
}
