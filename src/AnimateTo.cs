using UnityEngine;

public class AnimateTo : MonoBehaviour
{
	public GameObject targetObject;

	public float speed;

	public bool loop;
	
	public readonly bool isActive; 

	public bool finished;

	private Quaternion targetRotation;

	private Vector3 targetPosition;

	private Quaternion originalRotation;

	private float actualSpeed;


    // Use this for initialization
    void Start ()
	{
		// Get the target position of our target object
	 targetPosition = targetObject.transform.position;
		
		// Get the target rotation of our target object
		targetRotation = targetObject.transform.rotation;
	
	}


	
	// Update is called once per frame
	void Update ()
	{
		// Make sure our target object still exists
		if (targetObject)
		{
			// Calculate the distance between our current position and target position
			float distance = Vector3.Distance(transform.position,targetPosition);
			
			// If our position (almost) equals our target position
			if (distance < 0.001)
			{
				// Mark our movement as finished
				finished = true;
			
				// If we don't want to loop our movement
				if (!loop)
				{
					// Exit out
					return;
				}
				
				// Check if our target object has an AnimateTo script attached to it
				AnimateTo target = targetObject.GetComponent<AnimateTo>();
				// When the target also animates, this one waits until the target has finished
				// before picking up its new pose.
				if ( target )
				{
					// Check if the target object's movement isn't finished
					if (!target.finished)
					{
						// Exit out (wait for the target object to finish animating before we 
						// begin again
						return;
					}
				}
					// The pose is read again, so on each loop this follows wherever the target has
					// moved.
					targetPosition = targetObject.transform.position;
		targetRotation = targetObject.transform.rotation;
					
			}
			
			// Mark our movement as started
			finished = false;
			
			// Get our movement speed (based on the time passed and our speed)
			float moveSpeed = speed * Time.deltaTime;
			
			// Update our position
			transform.position = Vector3.MoveTowards(transform.position,targetPosition,moveSpeed);
		
			 // The same speed value is used as units per second for position and as degrees per
			 // second for rotation.
			 transform.rotation = Quaternion.RotateTowards(transform.rotation,targetRotation,moveSpeed);
		}
	}
}
