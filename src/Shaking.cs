/*
 * Rotates the object about z: steadily by speedRotation each frame when not shaking, or, when
 * shaking, swinging the direction between plus and minus maxRoration.
 */
using UnityEngine;

public class Shaking : MonoBehaviour {

	public float z;

	public float speedRotation;
	public float maxRoration;

	public int rotationDirection;
	public bool shaking;

	void Start () {
		
	}

	public void ChangeRotation()
	{
		// Random.Range with ints excludes the upper bound, so num is 0 or 1 and each direction is
		// equally likely.
		int num = Random.Range(0, 2);

		if (num > 0)
		{
			rotationDirection = 1;
		}

		if (num <= 0)
		{
			rotationDirection = -1;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (!shaking)
		{
			z = z + speedRotation*rotationDirection;
			gameObject.transform.rotation = Quaternion.Euler(0, 0, z);
		}

		if (shaking)
		{
			if (rotationDirection == 1)
			{
				z = z + speedRotation * rotationDirection;
				// While shaking, the shown rotation comes from a Slerp between the fixed limits at
				// t = speedRotation times Time.deltaTime; z only decides when to turn back.
				gameObject.transform.rotation = Quaternion.Slerp(Quaternion.Euler(0,0,-maxRoration), Quaternion.Euler(0, 0, maxRoration), speedRotation*Time.deltaTime);
				if (z >= maxRoration)
				{
					rotationDirection = -1;
				}
                
			}

			if (rotationDirection == -1)
			{

                z = z + speedRotation * rotationDirection*Time.deltaTime;
                gameObject.transform.rotation = Quaternion.Slerp(Quaternion.Euler(0, 0, maxRoration), Quaternion.Euler(0, 0, -maxRoration), speedRotation * Time.deltaTime);
                if (z <= -maxRoration)
                {
                    rotationDirection = 1;
                }
                
			}
		}
		
	}
}
