using UnityEngine;

public class DjObject : MonoBehaviour
{
	//THIS CLASS MANAGE THE STATE OF ANIMATION OF THIS GAMEOBJECT

	public Animator djAnimator;


	//IN EVERY BEAT WE SIMULATE IF WE PRESS THE RIGHT TYPE OF BUTTON
	public void SuccessAnimation()
	{
		// Random.Range with ints excludes the top value, so success uses states 2 or 3.
		djAnimator.SetInteger("animation", Random.Range(2, 4));
	}
	public void FailAnimation()
	{
		// Fail uses states 0 or 1.
		djAnimator.SetInteger("animation", Random.Range(0, 2));
	}
}
